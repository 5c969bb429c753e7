/*
 * Writes a StringVariable's value into the target Text's text. Unlike TextExtended.SetText, it
 * does not turn backslash-n into line breaks.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Text))]
    public class SetTextAsVariable : SetTargetAsVariable<Text>
    {
        [Header("DEPRICATED USE TEXT EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetText(StringVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set text to " + targetVariable.value);
            target.text = targetVariable.value;
        }
    }
}
