/*
 * Moves a float parameter on an Animator from a start value to an end value over a set number of
 * seconds, using a coroutine. The Set methods change the serialized references that the next
 * StartLerp reads, and StartLerp stops any running lerp before it starts a new one. The coroutine
 * clears lerpCoroutine when it finishes, and parameterValue shows the last value written for
 * inspection.
 */
using System.Collections;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Utilities.Animation
{
    public class LerpAnimParameterOverTime : MonoBehaviourBase
    {
        [Header("Lerp Animation Parameter Over Time")]
        [SerializeField]
        private Animator targetAnimator;

        [SerializeField]
        private StringReference targetParameter;

        [Space]
        [SerializeField]
        private FloatReference startValue;

        [SerializeField]
        private FloatReference endValue;

        [Space]
        [SerializeField]
        private FloatReference lerpTimeInSeconds;

        [Space]
        [SerializeField]
        [ReadOnly]
        private float parameterValue;

        /// <summary>
        /// Handle of the running lerp, or null when none runs; StartLerp uses it to stop the old
        /// one.
        /// </summary>
        private Coroutine lerpCoroutine;

        public void SetTargetParameter(StringVariable value)
        {
            // Reads the variable's value at call time and passes it to the string overload.
            SetTargetParameter(value.value);
        }

        public void SetTargetParameter(string value)
        {
            DebugMessage.Log(debug, this, "Set target parameter to " + value);
            targetParameter.value = value;
        }

        public void SetEndValue(FloatVariable value)
        {
            SetEndValue(value.value);
        }

        public void SetEndValue(float value)
        {
            DebugMessage.Log(debug, this, "Set end value to " + value);
            endValue.value = value;
        }

        public void SetStartValue(FloatVariable value)
        {
            SetStartValue(value.value);
        }

        public void SetStartValue(float value)
        {
            DebugMessage.Log(debug, this, "Set start value to " + value);
            startValue.value = value;
        }

        public void SetTime(FloatVariable value)
        {
            SetTime(value.value);
        }

        public void SetTime(float value)
        {
            DebugMessage.Log(debug, this, "Set time to " + value);
            lerpTimeInSeconds.value = value;
        }

        public void StartLerp()
        {
            if(lerpCoroutine != null)
            {
                DebugMessage.LogWarning(debug, this, "Component allready lerping, stop current lerp to make room for new lerp");
                // Without this, two coroutines would write the same parameter every frame.
                StopCoroutine(lerpCoroutine);
            }

            DebugMessage.Log(debug, this, "Start Lerp");
            lerpCoroutine = StartCoroutine(Lerp());
        }

        private IEnumerator Lerp()
        {
            float elapsedTimeInSeconds = 0;

            // Start, end and duration are copied here, so Set calls made mid-lerp only apply to
            // the next StartLerp.
            float _startValue = startValue.value;
            float _endValue = endValue.value;
            float _lerpTimeInSeconds = lerpTimeInSeconds.value;

            // Example: start 0, end 1, time 2 gives totalChange 1 and valuePerSecond 0.5, so after
            // 0.5 seconds of frames the parameter is 0.25.
            float totalChange = endValue.value - startValue.value;
            float valuePerSecond = totalChange / _lerpTimeInSeconds;

            // With zero time the loop is skipped and the end value is set at once.
            while(elapsedTimeInSeconds < _lerpTimeInSeconds)
            {
                // Time is added before the value is computed, so the first frame already moves one
                // deltaTime, and the last step can pass the end value by up to one frame's change.
                elapsedTimeInSeconds += Time.deltaTime;
                parameterValue = _startValue + (valuePerSecond * elapsedTimeInSeconds);
                targetAnimator.SetFloat(targetParameter.value, parameterValue);
                // Resumes at the end of the frame, so each loop pass adds one frame's deltaTime.
                yield return new WaitForEndOfFrame();
            }

            // Writing the exact end value here removes any overshoot from the last loop step.
            parameterValue = _endValue;
            targetAnimator.SetFloat(targetParameter.value, parameterValue);
            // Tells the next StartLerp that nothing needs stopping.
            lerpCoroutine = null;
        }
    }
}
