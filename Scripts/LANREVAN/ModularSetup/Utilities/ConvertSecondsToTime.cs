using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class ConvertSecondsToTime : MonoBehaviourBase
    {
        [Header("Convert Seconds to Time")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] StringReference endValue = default;

        public void Convert()
        {
            DebugMessage.Log(debug, this, "Convert " + startValue.value + " seconds to time notation");

            // Example: 3725 gives 62 with remainder 5, then 1 and 2, producing "1:02:05". 125
            // gives "02:05" because the leading field is left out at zero.
            float seconds = Mathf.Floor(Mathf.Round(startValue.value) / 60);
            float miliseconds = Mathf.Round(startValue.value) - (seconds * 60);
            float minutes = Mathf.Floor(seconds / 60);
            seconds -= minutes * 60;

            string endString = null;

            if (minutes > 0)
            {
                endString = endString + minutes + ":";
            }
            endString = endString + seconds.ToString("00") + ":";
            endString = endString + miliseconds.ToString("00");

            endValue.value = endString;
        }
    }
}
