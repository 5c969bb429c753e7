/*
 * Lets inspector events copy a SpriteVariable, ColorVariable or FloatVariable value onto this
 * Image's sprite, color or fill amount, and logs each change when debug is set.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    public class ImageExtended : Image
    {
        [Header("Image Extended")]
        [SerializeField] private bool debug;

        public void SetSprite(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Set image sprite to " + target.value);
            sprite = target.value;
        }

        public void SetColor(ColorVariable target)
        {
            DebugMessage.Log(debug, this, "Set color to " + target.value.ToString());
            color = target.value;
        }

        public void SetFillAmount(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set fill amount to " + target.value.ToString());
            // Unity clamps fillAmount to the range 0 to 1, so a variable holding 1.5 fills the
            // image completely.
            fillAmount = target.value;
        }
    }
}
