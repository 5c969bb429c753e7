/*
 * Moves and turns a given transform to match the world position and rotation of the one held by
 * targetTransform, without changing its parent or scale; the TransformVariable overload reads
 * value and forwards it.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Misc
{
    public class SnapToTargetTransform : MonoBehaviourBase
    {
        [Header("Snap To Target Transform")]
        [Tooltip("The transform to snap to")]
        [SerializeField] private TransformReference targetTransform;


        public void SnapValueToTarget(TransformVariable value)
        {
            SnapValueToTarget(value.value);
        }
        public void SnapValueToTarget(Transform value)
        {
            DebugMessage.Log(debug,this,$"Snap {value} to {targetTransform.value}");
            value.position = targetTransform.value.position;
            value.rotation = targetTransform.value.rotation;
        }


    }


}
