using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Utilities.Trigger
{

    /// <summary>
    /// Matches one referenced target by transform; enter and exit use the same test.
    /// </summary>
    public class TargetInTrigger<T, VarT, RefT> : TargetInTriggerBase
        where T : Component
        where RefT : LANREVAN.ModularSetup.Reference<T, VarT>
    {
        [Header("Target In Trigger")]
        [SerializeField] protected RefT target;
        // on trigger enter, raises event if collider is target
        internal override bool IsEnteringTarget(Collider collider)
        {
            DebugMessage.Log(debug, this, "Check Is Entering Target");
            // Compares the collider's own transform, so a collider on a child of the target does
            // not match. A missing or destroyed target matches nothing.
            return target.value != null && collider.transform == target.value.transform;
        }
        // on trigger exit, raises event if collider is target
        internal override bool IsExitingTarget(Collider collider)
        {
            DebugMessage.Log(debug, this, "Check Is Exiting Target");
            return target.value != null && collider.transform == target.value.transform;
        }
    }
}
