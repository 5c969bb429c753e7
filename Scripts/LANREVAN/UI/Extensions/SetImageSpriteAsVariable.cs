/*
 * Assigns a SpriteVariable's sprite to the target Image. ImageExtended.SetSprite does the same and
 * is named in the header as the replacement.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Image))]
    public class SetImageSpriteAsVariable : SetTargetAsVariable<Image>
    {
        [Header("DEPRICATED USE IMAGE EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetSprite(SpriteVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set image sprite to " + targetVariable.value);
            target.sprite = targetVariable.value;
        }
    }
}
