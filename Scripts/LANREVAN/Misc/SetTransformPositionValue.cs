/*
 * Writes position values onto the transform held by refrence, which can be retargeted at runtime
 * from a Transform, a GameObject or their variable wrappers. Each setter comes in a pair: the
 * variable overload reads value and forwards it to the plain overload, which logs through
 * DebugMessage and then writes. Single-axis setters read the current vector, replace one component
 * and write it back, so the other two axes are kept. Unprefixed setters work in world space, and
 * Local ones work relative to the parent.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Misc
{
    public class SetTransformPositionValue : MonoBehaviourBase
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
            // Stores the GameObject's Transform component, so the setters then act on that object.
            refrence.value = value.transform;
        }

        public void SetY(FloatVariable variable)
        {
            SetY(variable.value);
        }
        public void SetY(float value)
        {
            DebugMessage.Log(debug,this,$"Set Y to {value}");
            // Vector3 is a struct and position returns a copy, so the component is changed on a
            // local and the whole vector is assigned back; for example a position of (2, 5, 1)
            // with value 0 becomes (2, 0, 1).
            Vector3 newPos = refrence.value.position;
            newPos.y = value;
            refrence.value.position = newPos;
        }

        public void SetLocalY(FloatVariable variable)
        {
            SetLocalY(variable.value);
        }
        public void SetLocalY(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local Y to {value}");
            // Same read-modify-write as SetY but on localPosition, so the value is an offset in
            // the parent's space; with no parent this equals the world position.
            Vector3 newPos = refrence.value.localPosition;
            newPos.y = value;
            refrence.value.localPosition = newPos;
        }

        public void SetX(FloatVariable variable)
        {
            SetX(variable.value);
        }
        public void SetX(float value)
        {
            DebugMessage.Log(debug,this,$"Set X to {value}");
            Vector3 newPos = refrence.value.position;
            newPos.x = value;
            refrence.value.position = newPos;
        }

        public void SetLocalX(FloatVariable variable)
        {
            SetLocalX(variable.value);
        }
        public void SetLocalX(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local X to {value}");
            Vector3 newPos = refrence.value.localPosition;
            newPos.x = value;
            refrence.value.localPosition = newPos;
        }

        public void SetZ(FloatVariable variable)
        {
            SetZ(variable.value);
        }
        public void SetZ(float value)
        {
            DebugMessage.Log(debug,this,$"Set Z to {value}");
            Vector3 newPos = refrence.value.position;
            newPos.z = value;
            refrence.value.position = newPos;
        }

        public void SetLocalZ(FloatVariable variable)
        {
            SetLocalZ(variable.value);
        }
        public void SetLocalZ(float value)
        {
            DebugMessage.Log(debug,this,$"Set Local Z to {value}");
            Vector3 newPos = refrence.value.localPosition;
            newPos.z = value;
            refrence.value.localPosition = newPos;
        }

        public void SetTransform(Vector3Variable variable)
        {
            SetTransform(variable.value);
        }
        public void SetTransform(Vector3 value)
        {
            DebugMessage.Log(debug,this,$"Set Transform to {value}");
            // Replaces the whole world position and leaves rotation and scale untouched.
            refrence.value.position = value;
        }

        public void SetLocalTransform(Vector3Variable variable)
        {
            SetLocalTransform(variable.value);
        }
        public void SetLocalTransform(Vector3 value)
        {
            DebugMessage.Log(debug,this,$"Set Local Transform to {value}");
            // Replaces the whole position relative to the parent.
            refrence.value.localPosition = value;
        }
    }


}
