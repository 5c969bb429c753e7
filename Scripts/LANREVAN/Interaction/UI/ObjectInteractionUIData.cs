/*
 * Interaction UI data with an added object type, so lookups can require both object type and
 * interaction type to match.
 */
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/ObjectInteraction")]
    public class ObjectInteractionUIData : InteractionUIData
    {
        [Header("Interaction Object Interaction UI Data")]
        [SerializeField]
        internal InteractionObjectTypeReference objectType;
    }
}
