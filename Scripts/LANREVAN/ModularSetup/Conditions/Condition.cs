/*
 * Serializable slot that pairs a condition asset with an invert flag and an AND or OR type; the
 * IsMet helpers read it when they combine a list of slots.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [System.Serializable]
    public class Condition
    {
        public bool debug;
        [Tooltip("The condition variable used for this condition")]
        public ConditionBase conditionVariable;
        [Tooltip("Use the opposite of this condition?")]
        public BoolReference useOpposite;
        [Tooltip("When one OR condition is met, the entire conditionEvent is met")]
        public ConditionType type;

        public string description = "[condition description]";
    }
}
