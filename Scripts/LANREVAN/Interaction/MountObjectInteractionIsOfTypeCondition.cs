/*
 * Tests whether the mount object held by the condition's reference has the mount type picked in
 * the inspector, and counts the condition as unmet when no mount is held.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Condition for if the mount object is of type ....
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/MountObjectInteractionOfType")]
    public class MountObjectInteractionIsOfTypeCondition : ConditionVariable<MountObjectInteraction, MountObjectInteractionVariable>
    {
        [Header("MountedObjectInteractionIsOfTypeCondition")]
        [SerializeField] private MountType checkType;

        private void OnEnable()
        {
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            // With no mount held, the condition fails here instead of reading Type from nothing.
            if (!conditionReference)
            {
                return false;
            }
            // A mount has a single Type, so this is one equality test, unlike the mountable
            // condition that searches a list.
            return conditionReference.Type == checkType;
        }
    }
}
