/*
 * UI data asset for an interaction object, holding its type, a display name and an image, each as
 * a reference. The fields are internal, so code in the same assembly such as
 * InteractionObjectUIDataVariable reads them directly. The public properties log first and then
 * return the same references.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/InteractionObject")]
    public class InteractionObjectUIData : UIData
    {
        [Header("Interaction Object UI Data")]
        [SerializeField]
        internal InteractionObjectTypeReference interactionObjectType;
        [SerializeField]
        internal StringReference interactionObjectName;
        [SerializeField]
        internal SpriteReference interactionObjectImage;

        /// <summary>
        /// Returns the reference object, not its value; GetInteractionObjectUIData compares this
        /// reference's value with the requested type.
        /// </summary>
        public InteractionObjectTypeReference InteractionObjectType
        {
            get
            {
                DebugMessage.Log(debug, this, "Get interactionObjectType");
                return interactionObjectType;
            }
        }

        public StringReference InteractionObjectName
        {
            get
            {
                DebugMessage.Log(debug, this, "Get interactionObjectName");
                return interactionObjectName;
            }
        }

        public SpriteReference InteractionObjectImage
        {
            get
            {
                DebugMessage.Log(debug, this, "Get interactionObjectImage");
                return interactionObjectImage;
            }
        }
    }
}
