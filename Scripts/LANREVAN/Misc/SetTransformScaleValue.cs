/*
 * Sets scale on the transform held by refrence, which can be retargeted from a Transform, a
 * GameObject or their variable wrappers. Every setter, whether per axis or for the whole vector,
 * writes localScale, so values are relative to the parent; world scale cannot be assigned
 * directly, as lossyScale is read-only. Variable overloads read value and forward it to the plain
 * overloads, which log and then write.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Misc
{
    public class SetTransformScaleValue : MonoBehaviourBase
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
            // Later setters act on this transform until it is retargeted again.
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
            // localScale returns a copy, so one component is changed and the vector is written
            // back; a scale of (1, 2, 1) with value 3 becomes (1, 3, 1).
            Vector3 newScale = refrence.value.localScale;
            newScale.y = value;
            refrence.value.localScale = newScale;
        }

        public void SetX(FloatVariable variable)
        {
            SetX(variable.value);
        }
        public void SetX(float value)
        {
            DebugMessage.Log(debug,this,$"Set X to {value}");
            Vector3 newScale = refrence.value.localScale;
            newScale.x = value;
            refrence.value.localScale = newScale;
        }

        public void SetZ(FloatVariable variable)
        {
            SetZ(variable.value);
        }
        public void SetZ(float value)
        {
            DebugMessage.Log(debug,this,$"Set Z to {value}");
            Vector3 newScale = refrence.value.localScale;
            newScale.z = value;
            refrence.value.localScale = newScale;
        }

        public void SetScale(Vector3Variable variable)
        {
            SetScale(variable.value);
        }
        public void SetScale(Vector3 value)
        {
            DebugMessage.Log(debug,this,$"Set Scale to {value}");
            // Replaces all three components; a zero component flattens the object along that axis.
            refrence.value.localScale = value;
        }
    }


}
