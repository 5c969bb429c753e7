/*
 * Turns a FloatReference count of seconds into a clock-style string in a StringReference, rounding
 * to whole seconds and then splitting the total into hours, minutes and seconds inside Convert.
 */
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
            float minutes = Mathf.Floor(Mathf.Round(startValue.value) / 60);
            float seconds = Mathf.Round(startValue.value) - (minutes * 60);
            float hours = Mathf.Floor(minutes / 60);
            minutes -= hours * 60;

            // Starting from null works because concatenating null with a string yields just that
            // string.
            string endString = null;

            // Hours are printed without padding, so 36,000 seconds gives "10:00:00" and 360,000
            // gives "100:00:00".
            if (hours > 0)
            {
                endString = endString + hours + ":";
            }
            endString = endString + minutes.ToString("00") + ":";
            endString = endString + seconds.ToString("00");

            endValue.value = endString;
        }
    }
}
