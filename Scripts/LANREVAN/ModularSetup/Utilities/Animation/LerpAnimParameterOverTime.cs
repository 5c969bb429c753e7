/*
 * Moves a float Animator parameter from a start value to an end value over a set time with a
 * coroutine. It writes the parameter once per frame and finally sets it exactly to the end value.
 * Only one lerp runs at a time, since StartLerp stops any running one. The setters change the
 * serialized references. The animator and parameter name are read every frame, so changing them
 * mid-lerp redirects the running lerp.
 */
namespace LANREVAN.ModularSetup.Utilities.Animation
{
    using System.Collections;

    using UnityEngine;

    public class LerpAnimParameterOverTime : MonoBehaviourBase
    {
        [Header("Lerp Animation Parameter Over Time")]
        [SerializeField] Animator targetAnimator;
        [SerializeField] StringReference targetParameter;
        [Space]
        [SerializeField] FloatReference startValue;
        [SerializeField] FloatReference endValue;
        [Space]
        [SerializeField] FloatReference lerpTimeInSeconds;
        [Space]
        [SerializeField, ReadOnly] float parameterValue;

        Coroutine lerpCoroutine;

        #region Methods

        public void SetTargetParameter(StringVariable value)
        {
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
            if (lerpCoroutine != null)
            {
                DebugMessage.LogWarning(debug, this, "Component allready lerping, stop current lerp to make room for new lerp");
                // Stopping mid-lerp leaves the parameter at its last written value, and the new
                // lerp starts again from startValue.
                StopCoroutine(lerpCoroutine);
            }

            DebugMessage.Log(debug, this, "Start Lerp");
            lerpCoroutine = StartCoroutine(Lerp());
        }
        public IEnumerator Lerp()
        {
            // Start value, end value and duration are captured when the lerp begins.
            float elapsedTimeInSeconds = 0;
            var timeInSeconds = lerpTimeInSeconds.value;
            var _startValue = startValue.value;
            var _endValue = endValue.value;
            var deltaValue = endValue.value - startValue.value;
            var valuePerSecond = deltaValue / timeInSeconds;

            // With a duration of zero or less the loop never runs, so the division by it above is
            // never used and the parameter jumps straight to the end value.
            while (elapsedTimeInSeconds < timeInSeconds)
            {
                elapsedTimeInSeconds += Time.deltaTime;

                // Example: start 0, end 10 and time 2 give 5 per second, so 0.5 s in the value is
                // 2.5. The last frame can overshoot, with 2.1 s giving 10.5, before the snap
                // below.
                parameterValue = _startValue + (valuePerSecond * elapsedTimeInSeconds);

                targetAnimator.SetFloat(targetParameter.value, parameterValue);

                yield return new WaitForEndOfFrame();
            }

            parameterValue = _endValue;
            targetAnimator.SetFloat(targetParameter.value, parameterValue);

            lerpCoroutine = null;
        }

        #endregion
    }
}
