/*
 * Condition asset that passes when the y component of the referenced Vector3, treated as a surface
 * normal, lies within the tolerance of 1.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;


namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/Flatsurface")]
    public class FlatSurfaceCondition : ConditionVariable<Vector3, Vector3Variable>
    {
        [Header("Flat surface condition")]
        [HeaderInfo("The refrence is the surface normal, use tolorance to give it some slack")]
        [SerializeField] private FloatReference tolorance;

        void OnEnable()
        {
            // Passes false to ShowValueVariable each time the asset is enabled.
            ShowValueVariable(false);
        }
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check if normal y value (" + conditionReference.y + ") is inbetween min (" + (1f - tolorance.value) + ") and max (" + (1f + tolorance.value) + ") values. = " + (conditionReference.y >= (1f - tolorance.value) && conditionReference.y <= (1f + tolorance.value)));
            // The range is inclusive on both ends. With tolerance 0.1 the y value must be from 0.9
            // to 1.1, so a normal of (0, 1, 0) passes and one with y 0.7 fails. A tolerance of 0
            // needs y to be exactly 1, and a negative tolerance makes the range empty, so the
            // condition is never met.
            return conditionReference.y >= (1f - tolorance.value) && conditionReference.y <= (1f + tolorance.value);
        }
    }
}
