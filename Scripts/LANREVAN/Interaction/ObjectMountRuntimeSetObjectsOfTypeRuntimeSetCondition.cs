/*
 * Condition asset that looks at each mount interaction in the runtime set, reads the
 * InteractionObject type of whatever is mounted there, and counts the mounts holding
 * checkObjectType. checkType then asks whether all, none or only some of the set's entries hold
 * that type.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenuAttribute(menuName = "ScriptableObjects/Interaction/Conditions/ObjectMountRuntimeSetObjectsOfType")]
    public class ObjectMountRuntimeSetObjectsOfTypeRuntimeSetCondition : RuntimeSetCondition<ObjectInteraction, ObjectInteractionVariable, ObjectInteractionRuntimeSet>
    {
        [Header("Object Mount RuntimeSet Objects Of Type Condition")]
        [SerializeField]
        private InteractionObjectTypeReference checkObjectType;
        [SerializeField]
        private CheckType checkType;
        private void OnEnable()
        {
            ShowValueVariable(false);
            ShowRefrenceValueVariable(true);
        }

        public override bool IsMet()
        {
            int checkTypeAmount = 0;
            foreach (ObjectInteraction interaction in conditionReference)
            {
                MountObjectInteraction mountInteraction = interaction as MountObjectInteraction;
                // Empty mounts are skipped but still count toward conditionReference.Count, so a
                // single empty mount stops AllOfType from passing.
                if (mountInteraction.MountedObject != null)
                {
                    InteractionObjectType type = mountInteraction.MountedObject.GetComponent<InteractionObject>().ObjectType.value;
                    // A mounted object whose type reference holds no value is warned about and not
                    // counted.
                    if (type != null)
                    {
                        if (type == checkObjectType.value)
                        {
                            DebugMessage.Log(debug, this, "objectmount " + mountInteraction.gameObject + " with mounted object type " + type + " is of " + checkObjectType.value);
                            checkTypeAmount++;
                        }
                    }
                    else
                        DebugMessage.LogWarning(true, this, "No type object set for " + mountInteraction.MountedObject);
                }            
            }

            // With an empty set the count is 0, so AllOfType and NoneOfType both pass and
            // SomeOfType fails.
            switch (checkType)
            {
                case CheckType.AllOfType:
                    return checkTypeAmount == conditionReference.Count;

                case CheckType.NoneOfType:
                    return checkTypeAmount == 0;

                case CheckType.SomeOfType:
                    // Example: 4 mounts with 2 matching make SomeOfType true; 0 or 4 matching make
                    // it false, because those cases belong to NoneOfType and AllOfType.
                    return checkTypeAmount > 0 && checkTypeAmount < conditionReference.Count;

                default:
                    return false;
            }
        }

        private enum CheckType
        {
            AllOfType = 0,
            NoneOfType = 1,
            SomeOfType = 2
        }
    }
}
