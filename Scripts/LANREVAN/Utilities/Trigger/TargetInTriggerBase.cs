/*
 * Base for physics trigger listeners. Unity's OnTriggerEnter and OnTriggerExit callbacks ask the
 * subclass whether the other collider is a target, and if it is, raise the enter or exit event.
 * Subclasses decide what matches and may record the target while checking, so the check runs
 * before its event.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Utilities.Trigger
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(Collider))]
    public abstract class TargetInTriggerBase : MonoBehaviourBase
    {
        [Header("Target In Trigger Base")]
        [SerializeField] protected UnityEvent onTargetEnterTrigger;
        [SerializeField] protected UnityEvent onTargetExitTrigger;
        internal abstract bool IsEnteringTarget(Collider collider);
        internal abstract bool IsExitingTarget(Collider collider);
        void OnTriggerEnter(Collider other)
        {
            DebugMessage.Log(debug, this, "On Trigger Enter " + other.gameObject);
            if (IsEnteringTarget(other))
            {
                DebugMessage.Log(debug, this, "Target entered trigger");
                onTargetEnterTrigger.OnInvoke(this);
            }
        }
        void OnTriggerExit(Collider other)
        {
            DebugMessage.Log(debug, this, "On Trigger Exit " + other.gameObject);
            if (IsExitingTarget(other))
            {
                DebugMessage.Log(debug, this, "Target exited trigger");
                onTargetExitTrigger.OnInvoke(this);
            }
        }
    }
}
