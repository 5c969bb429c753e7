/*
 * A condition asset that compares the condition reference with the condition value using ==. Only
 * Equals and Unequal are handled. Any other check type logs an error, pauses the editor through
 * Debug.Break and returns false.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/GameObject", order = -96)]
    public class GameObjectCondition : ConditionVariable<GameObject, GameObjectVariable>
    {
        [Header("GameObject Condition")]
        [SerializeField] private CheckType checkType;

        public override bool IsMet()
        {
            switch (checkType)
            {
                case CheckType.Equals:
                    return conditionReference == conditionValue;
                case CheckType.Unequal:
                    return conditionReference != conditionValue;
                // The four ordering check types land here, so picking one in the inspector pauses
                // play mode and leaves the condition unmet.
                default:
                    Debug.LogError("Condition uses not implemented CheckType " + checkType.ToString());
                    Debug.Break();
                    return false;
            }
        }
    }
}
