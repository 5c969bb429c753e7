/*
 * Checks whether the mountable object held by the reference lists the inspector's mount type among
 * the types it can be mounted on.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// A condition to check if the given MountableObjectInteraction is of a certain type
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/MountableObjectInteractionOfType")]
    public class MountableObjectInteractionIsOfTypeCondition : ConditionVariable<MountableObjectInteraction, MountableObjectInteractionVariable>
    {
        [SerializeField] private MountType checkType;

        private void OnEnable()
        {
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            if (!conditionReference)
            {
                return false;
            }
            // The type only has to be one entry of the list, so an empty MountTypes list never
            // meets the condition.
            return conditionReference.MountTypes.Contains(checkType);
        }
    }
}
