/*
 * Reparents a transform under the one held by targetTransform; the TransformVariable overload
 * reads its value and forwards it to the Transform overload.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Misc
{
    public class ParentToTransform : MonoBehaviourBase
    {
        [Header("Parent To Target Transform")]
        [Tooltip("The parent transform")]
        [SerializeField] private TransformReference targetTransform;


        public void ParentValueToTarget(TransformVariable value)
        {
            ParentValueToTarget(value.value);
        }
        public void ParentValueToTarget(Transform value)
        {
            DebugMessage.Log(debug,this,$"Parent {value} to {targetTransform.value}");
            // Assigning parent keeps the child's world position, rotation and scale, so its local
            // values change instead.
            value.parent = targetTransform.value.transform;
        }
    }


}
