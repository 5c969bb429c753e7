/*
 * Tracks a single transform reference entering and leaving this trigger.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Utilities.Trigger
{
    public class TargetTransformInTrigger : TargetInTrigger<Transform, TransformVariable, TransformReference>
    {
    }
}
