/*
 * A condition that measures the world-space distance between the reference and value positions and
 * stores it in currentDistance. It then compares that distance against the distance field using
 * the configured check type. Unassigned, destroyed or null references are caught, logged as
 * warnings and reported unmet. Other exceptions are logged as errors. OnEnable sets both inspector
 * visibility flags to true.
 */
using System;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/InRange", order = -96)]
    public class InRangeCondition : ConditionVariable<Transform, TransformVariable>
    {
        [Header("In Range Condition")]
        [SubHeader("Check if condition value is inRangeDistance to condition refrence")]
        [SerializeField] private FloatReference distance;

        /// <summary>
        /// Overwritten on each evaluation that gets past the distance step, so it holds the last
        /// measured value. For example, positions (0,0,0) and (3,4,0) store 5.
        /// </summary>
        [SerializeField] private FloatReference currentDistance;

        [SerializeField] private CheckType checkType;

        private void OnEnable()
        {
            showValueVariableInInspector = true;
            showRefrenceVariableInInspector = true;
        }

        public override bool IsMet()
        {
            // This call only logs. Evaluation continues with a null reference, and the Distance
            // call then throws into the catch blocks below.
            DebugMessage.Log(debug, this,
                conditionReference != null
                    ? "Check distance to " + conditionReference
                    : "No player found return false");

            try
            {
                currentDistance.value = Vector3.Distance(conditionReference.position, conditionValue.position);
                switch (checkType)
                {
                    case CheckType.Equals:
                        // Floats are compared exactly, so a measured 4.9999 does not equal a
                        // distance of 5.
                        return currentDistance.value == distance.value;

                    case CheckType.Unequal:
                        return !(currentDistance.value == distance.value);

                    // With a distance of 5 and a measured value of 3, only Unequal, SmallerThan
                    // and SmallerThanOrEqual return true.
                    case CheckType.BiggerThan:
                        return currentDistance.value > distance.value;

                    case CheckType.BiggerThanOrEqual:
                        return currentDistance.value >= distance.value;

                    case CheckType.SmallerThan:
                        return currentDistance.value < distance.value;

                    case CheckType.SmallerThanOrEqual:
                        return currentDistance.value <= distance.value;
                }
            }
            catch (UnassignedReferenceException exception)
            {
                // An unassigned serialized field, a destroyed object and a plain null each get a
                // warning and an unmet result in the three handlers below.
                DebugMessage.LogWarning(debug, this, "Value is not assigned or empty. " + exception.ToString());
                return false;
            }
            catch (MissingReferenceException missingReferenceException)
            {
                DebugMessage.LogWarning(debug, this,
                    "Value is not assigned or empty. " + missingReferenceException.ToString());
                return false;
            }
            catch (NullReferenceException nullReferenceException)
            {
                DebugMessage.LogWarning(debug, this,
                    "Value is not assigned or empty. " + nullReferenceException.ToString());
                return false;
            }
            catch (Exception exception)
            {
                DebugMessage.LogError(true, this,
                    exception.ToString());
                return false;
            }

            // Reached only when checkType holds a value outside the six handled cases.
            DebugMessage.LogError(true, this,
                "Condition uses not implemented CheckType " + checkType.ToString());

            return false;
        }
    }
}
