/*
 * Applies a ColorVariable's value to the target Image's color. ImageExtended.SetColor does the
 * same and is named in the header as the replacement.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Image))]
    public class SetImageColorAsVariable : SetTargetAsVariable<Image>
    {
        [Header("DEPRICATED USE IMAGE EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetColor(ColorVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set color to " + targetVariable.value.ToString());
            target.color = targetVariable.value;
        }
    }
}
