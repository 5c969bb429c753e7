/*
 * Base for components that copy a typed value into an Animator parameter every frame while
 * translating is on. StartTranslating sets the shared isTranslating flag and starts a coroutine
 * that calls the subclass's SetParameter once per frame until the flag goes false. StopTranslating
 * clears the flag and can call ResetParameter; since isTranslating is a BoolReference, clearing it
 * elsewhere also ends the loop. Disabling stores the flag so that enabling resumes translating.
 */
using System.Collections;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Utilities.Animation
{
    /// <summary>
    /// The constraint makes targetValue.value and resetValue.value give a T for the subclass's
    /// Animator call.
    /// </summary>
    public abstract class TranslateToAnimator<T, VarT, RefT> : MonoBehaviourBase  where RefT : Reference<T, VarT>
    {
        [Header("Translate To Animator", order = 1)]
        [HeaderInfo("Used to translate a scriptable object value to a animator parameter. Controlled bij the StartTranslating and StopTranslating methods", order = 2)]
        [Space]
        [SerializeField]
        protected RefT targetValue;
        [SerializeField]
        protected RefT resetValue;

        [Space(order = 3)]
        [SubHeader("Refrences SET", order = 4)]
        [Tooltip("Is currently being translated?")]
        [SerializeField]
        protected BoolReference isTranslating;

        [Space(order = 1)]
        [SubHeader("Refrences GET", order = 2)]
        [Tooltip("Start translating from start")]
        [SerializeField]
        protected BoolReference startOnAwake;

        [Tooltip("The target animator to translate to")]
        [SerializeField]
        protected Animator targetAnimator;
        [Tooltip("The targeted parameter name")]
        [SerializeField]
        protected StringReference targetParameter;
        [Tooltip("Should the target value be reset on stop")]
        [SerializeField]
        protected BoolReference resetOnStop;

        /// <summary>
        /// Set when disabling cleared isTranslating, so enabling starts translating again.
        /// </summary>
        private bool translateOnEnable;

        private void Start()
        {
            if(startOnAwake.value)
                StartTranslating();
        }

        private void OnEnable()
        {
            // True only when the component was translating at its last disable; the first OnEnable
            // runs before Start and finds it false, so startOnAwake alone decides the first start.
            if(translateOnEnable)
                StartTranslating();
        }

        /// <summary>
        /// The loop ends when the component is disabled or its object deactivated or destroyed,
        /// so isTranslating is cleared with it; otherwise it would stay true and every later
        /// StartTranslating would be refused.
        /// </summary>
        private void OnDisable()
        {
            // Example: translating when disabled makes translateOnEnable true and isTranslating
            // false, and enabling starts again; not translating leaves both false, and enabling
            // does nothing.
            translateOnEnable = isTranslating.value;
            isTranslating.value = false;
        }

        public void StartTranslating()
        {
            DebugMessage.Log(debug, this, "Start Translating");
            // This guard keeps a second coroutine from starting, which would also call
            // SetParameter every frame.
            if(isTranslating.value)
            {
                DebugMessage.LogWarning(debug, this, "Allready translating");
                return;
            }

            isTranslating.value = true;
            StartCoroutine(Translate());
        }

        public void StopTranslating()
        {
            DebugMessage.Log(debug, this, "Stop Translating");
            // The coroutine sees the cleared flag at its next resume and exits without writing
            // again, so the reset value below is not overwritten.
            isTranslating.value = false;

            if(resetOnStop.value)
                ResetParameter();
        }

        private IEnumerator Translate()
        {
            while(isTranslating.value)
            {
                SetParameter();
                // Resumes on the next frame, so the parameter follows the value once per frame.
                yield return null;
            }
        }

        public abstract void SetParameter();

        public abstract void ResetParameter();
    }
}
