/*
 * Wraps a Unity UI Text so that inspector events can copy its text and color into StringVariable
 * and ColorVariable assets, or set, append to or clear them from those assets. Each method logs
 * through DebugMessage and then changes the base Text property directly.
 */
using LANREVAN.ModularSetup;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup
{
    public class TextExtended : Text
    {
        /// <summary>
        /// This flag is passed to every DebugMessage call in this class.
        /// </summary>
        public bool debug;

        public void GetText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get text value in " + target);
            target.value = text;
        }

        public void GetColor(ColorVariable target)
        {
            DebugMessage.Log(debug, this, "Get color value in " + target);
            target.value = color;
        }

        public void SetText(StringVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set text to " + targetVariable.value);
            // A typed backslash followed by n becomes a real line break, so a variable holding
            // A\nB shows as two lines. AddText does not do this replacement.
            text = targetVariable.value.Replace("\\n", "\n");
        }

        public void ClearText()
        {
            DebugMessage.Log(debug, this, "Clear Text");
            text = "";
        }

        public void AddText(StringVariable target)
        {
            AddText(target.value);
        }

        public void AddText(string target)
        {
            DebugMessage.Log(debug, this, "Add [" + target + "] to text");
            text += target;
        }

        public void SetColor(ColorVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set color to " + targetVariable.value.ToString());
            color = targetVariable.value;
        }
    }
}
