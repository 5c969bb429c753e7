/*
 * Applies a FloatVariable's value to the target Image's fillAmount, which Unity clamps to 0 to 1.
 * ImageExtended.SetFillAmount, named in the header, replaces it.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Image))]
    public class SetImageFillAmountAsVariable : SetTargetAsVariable<Image>
    {
        [Header("DEPRICATED USE IMAGE EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetFillAmount(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set fill amount to " + targetVariable.value.ToString());
            target.fillAmount = targetVariable.value;
        }
    }
}
