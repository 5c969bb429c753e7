/*
 * Applies a ColorVariable's value to the target Text's color. TextExtended.SetColor does the same
 * and is named in the header.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Text))]
    public class SetTextColorAsVariable : SetTargetAsVariable<Text>
    {
        [Header("DEPRICATED USE TEXT EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetColor(ColorVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set color to " + targetVariable.value.ToString());
            target.color = targetVariable.value;
        }
    }
}
