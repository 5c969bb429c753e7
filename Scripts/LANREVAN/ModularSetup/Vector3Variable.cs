/*
 * Declares a ScriptableObject variable asset type storing a Vector3, with helpers that copy a
 * transform's world position into it.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Vector3", order = -100)]
    public class Vector3Variable : Variable<Vector3, Vector3Variable>
    {

        public void SetValueToTransformPosition(TransformVariable target)
        {
            SetValueToTransformPosition(target.value);
        }
        public void SetValueToTransformPosition(Transform target)
        {
            DebugMessage.Log(debug, this, "Set Value To Transform Position");

            // Vector3 is a struct, so this stores a snapshot; moving the transform later does not
            // update value.
            value = target.position;
        }
    }
}
