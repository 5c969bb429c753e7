/*
 * Sets rotation on the transform held by refrence from Euler angles in degrees, from another
 * transform's rotation, or from a look-at target. Each variable overload reads value and forwards
 * it to the plain overload, which logs and then writes. Single-axis setters convert the current
 * quaternion to Euler angles, overwrite one angle and rebuild the quaternion, so the other two
 * angles come from that conversion rather than from any earlier input. Unprefixed methods use
 * world rotation, and Local ones use rotation relative to the parent.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Misc
{
    public class SetTransformRotationValue : MonoBehaviourBase
    {
        [Header("Change Transform",order = 0)]
        [HeaderInfo("Used to change the transform of refrence transform. Transform can be set by using the SetRefrenceAsGameObject or SetRefrenceAsTransform methods",order=1)]
        [SerializeField] private TransformReference refrence;

        public void SetRefrenceAsTransform(TransformVariable variable)
        {
            SetRefrenceAsTransform(variable.value);
        }

        public void SetRefrenceAsTransform(Transform value)
        {
            DebugMessage.Log(debug,this,$"Set Refrence As Transform");
            refrence.value = value;
        }

        public void SetRefrenceAsGameObject(GameObjectVariable variable)
        {
            SetRefrenceAsGameObject(variable.value);
        }
        public void SetRefrenceAsGameObject(GameObject value)
        {
            DebugMessage.Log(debug,this,$"Set Refrence As Gameobject");
            refrence.value = value.transform;
        }

        public void SetY(FloatVariable variable)
        {
            SetY(variable.value);
        }
        public void SetY(float value)
        {
            DebugMessage.Log(debug,this,$"Set Y to {value}");
            // eulerAngles is derived from the quaternion and reports each angle in 0 to 360, so an
            // earlier Euler(-30, 0, 0) reads back here as (330, 0, 0); setting Y to 90 then gives
            // Euler(330, 90, 0), the same X tilt.
            Vector3 newRotation = refrence.value.rotation.eulerAngles;
            newRotation.y = value;
            refrence.value.rotation = Quaternion.Euler(newRotation);
        }

        public void SetLocalY(FloatVariable variable)
        {
            SetLocalY(variable.value);
        }
        public void SetLocalY(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local Y to {value}");
            Vector3 newRotation = refrence.value.localRotation.eulerAngles;
            newRotation.y = value;
            // Same steps on localRotation, so the angles are relative to the parent's rotation.
            refrence.value.localRotation = Quaternion.Euler(newRotation);
        }

        public void SetX(FloatVariable variable)
        {
            SetX(variable.value);
        }
        public void SetX(float value)
        {
            DebugMessage.Log(debug,this,$"Set X to {value}");
            Vector3 newRotation = refrence.value.rotation.eulerAngles;
            newRotation.x = value;
            // Once X passes 90, the read-back can describe the same orientation with a different
            // triple, for example Euler(120, 0, 0) reading as (60, 180, 180), so the untouched Y
            // and Z may not match what was set before.
            refrence.value.rotation = Quaternion.Euler(newRotation);
        }

        public void SetLocalX(FloatVariable variable)
        {
            SetLocalX(variable.value);
        }
        public void SetLocalX(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local X to {value}");
            Vector3 newRotation = refrence.value.localRotation.eulerAngles;
            newRotation.x = value;
            refrence.value.localRotation = Quaternion.Euler(newRotation);
        }

        public void SetZ(FloatVariable variable)
        {
            SetZ(variable.value);
        }
        public void SetZ(float value)
        {
            DebugMessage.Log(debug,this,$"Set Z to {value}");
            Vector3 newRotation = refrence.value.rotation.eulerAngles;
            newRotation.z = value;
            refrence.value.rotation = Quaternion.Euler(newRotation);
        }

        public void SetLocalZ(FloatVariable variable)
        {
            SetLocalZ(variable.value);
        }
        public void SetLocalZ(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local Z to {value}");
            Vector3 newRotation = refrence.value.localRotation.eulerAngles;
            newRotation.z = value;
            refrence.value.localRotation = Quaternion.Euler(newRotation);
        }

        public void SetTransform(Vector3Variable variable)
        {
            SetTransform(variable.value);
        }
        public void SetTransform(Vector3 value)
        {
            DebugMessage.Log(debug,this,$"Set Transform to {value}");
            // Builds the rotation from all three angles at once, so nothing is read back from the
            // current rotation.
            refrence.value.rotation = Quaternion.Euler(value);
        }

        public void SetLocalTransform(Vector3Variable variable)
        {
            SetLocalTransform(variable.value);
        }
        public void SetLocalTransform(Vector3 value)
        {
            DebugMessage.Log(debug,this,$"Set Local Transform to {value}");
            refrence.value.localRotation = Quaternion.Euler(value);
        }

        public void SetTransform(TransformVariable variable)
        {
            SetTransform(variable.value);
        }
        public void SetTransform(Transform value)
        {
            DebugMessage.Log(debug,this,$"Set Transform rotation to {value.position}");
            // Copies only the world rotation of value; refrence keeps its own position and scale.
            refrence.value.transform.rotation = value.rotation;
        }

        public void SetLookAtRotation(TransformVariable target)
        {
            SetLookAtRotation(target.value);
        }
        public void SetLookAtRotation(Transform target)
        {
            DebugMessage.Log(debug,this,$"SetLookAtRotation for {refrence.value} to {target}");
            // Turns refrence so its forward axis points at target's world position, using world up
            // as the up hint; its position is unchanged.
            refrence.value.LookAt(target);
        }
    }


}
