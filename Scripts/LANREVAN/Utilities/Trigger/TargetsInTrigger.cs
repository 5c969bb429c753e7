/*
 * Trigger filter for a list of targets, where a collider matches when its transform is the
 * transform of any item in targets. On enter the matching component is added to targetsInTrigger,
 * and on exit the matched target is removed, so that set follows which targets are inside.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Utilities.Trigger
{
    public class TargetsInTrigger<T, VarT, RunT, RunRefT> : TargetInTriggerBase
        where T : Component
        where VarT : LANREVAN.ModularSetup.Variable<T, VarT>
        where RunT : LANREVAN.ModularSetup.RuntimeSet<T, VarT, RunT>
        where RunRefT : LANREVAN.ModularSetup.RuntimeSetReference<T, VarT, RunT>
    {
        [Header("Targets In Trigger")]
        [SerializeField] protected RunRefT targets;
        [SerializeField] protected RunRefT targetsInTrigger;
        // on trigger enter, raises event if collider is target
        internal override bool IsEnteringTarget(Collider collider)
        {
            DebugMessage.Log(debug, this, "Check Is Entering Target");
            foreach (T target in targets.value)
            {
                // Only the collider's own transform counts, so a collider on a child of a target
                // does not match.
                if (collider.transform == target.transform)
                {
                    DebugMessage.Log(debug, this, collider.gameObject.name + " Entering");
                    // Enter adds the component looked up on the collider, while exit removes the
                    // listed target itself.
                    targetsInTrigger.Add(collider.GetComponent<T>());
                    return true;
                }
            }
            // A collider that matches no target raises no event.
            return false;
        }
        // on trigger exit, raises event if collider is target
        internal override bool IsExitingTarget(Collider collider)
        {
            DebugMessage.Log(debug, this, "Check Is Exiting Target");
            foreach (T target in targets.value)
            {
                if (collider.transform == target.transform)
                {
                    DebugMessage.Log(debug, this, collider.gameObject.name + " Exiting");
                    targetsInTrigger.value.Remove(target);
                    return true;
                }
            }
            return false;
        }
    }
}
