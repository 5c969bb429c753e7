/*
 * Defines polled input actions. A non-generic base lets the player input system keep every action
 * in one list, and a generic layer turns each subclass's per-check boolean into events that fire
 * only on change. On each check, the input value is read from a reference and passed to the
 * subclass test. The result is compared with the stored used flag, and the flag is updated only on
 * change, when OnInputUsed or OnInputNotUsed fires.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    public abstract class InputAction : ScriptableObjectBase
    {
        public abstract void CheckInputAction(PlayerInputSystem system);
    }

    public abstract class InputAction<T,VarT> : InputAction
    {
        /// <summary>
        /// Subclasses read this flag to tell a first detection from a continuing one.
        /// </summary>
        [Header("Input Action", order=0)]
        [HeaderInfo("Used to measure an input action for the player by the input axis name", order=1)]
        [Tooltip("Used to make sure an input action is used once when the input is complete, is reset when the input is let go")]
        [SerializeField]
        protected BoolReference inputActionUsed;
        [SerializeField]
        Reference<T,VarT> inputAxisName;
        [SubHeader("Events", order=0)]
        [HeaderInfo("Events for this input, raised on change only", order=1)]
        [SerializeField]
        UnityEvent OnInputUsed;
        [SerializeField]
        UnityEvent OnInputNotUsed;

        internal abstract bool CheckInputUsed(T input, PlayerInputSystem system);

        public override void CheckInputAction(PlayerInputSystem system)
        {
            DebugMessage.Log(debug, this,
                 "Check Input Action");
            // For example, results of true, true, false fire OnInputUsed on the first check,
            // nothing on the second, and OnInputNotUsed on the third.
            if (CheckInputUsed(inputAxisName.value, system))
            {
                if (!inputActionUsed.value)
                {
                    OnInputUsed.OnInvoke(this);
                    inputActionUsed.value = true;
                }
            }
            else
            if (inputActionUsed.value)
            {
                OnInputNotUsed.OnInvoke(this);
                inputActionUsed.value = false;
            }
        }
    }
}
