/*
 * Mirrors a referenced Transform by negating its local scale on one axis or on all three. The
 * target is set through the Transform or GameObject overloads, or through the serialized
 * reference, and must be assigned before any flip call. Each flip undoes itself, so two identical
 * calls restore the original scale.
 */
namespace LANREVAN.Misc
{
    using LANREVAN.ModularSetup;
    using UnityEngine;
    public class FlipTransformValue : MonoBehaviourBase
    {
        [Header("Change Transform", order = 0)]
        [HeaderInfo("Used to change the transform of refrence transform. Transform can be set by using the SetRefrenceAsGameObject or SetRefrenceAsTransform methods", order = 1)]
        [SerializeField] TransformReference refrence;

        public void SetRefrenceAsTransform(TransformVariable variable)
        {
            SetRefrenceAsTransform(variable.value);
        }
        public void SetRefrenceAsTransform(Transform value)
        {
            DebugMessage.Log(debug, this, "Set Refrence As Transform");
            refrence.value = value;
        }
        public void SetRefrenceAsGameObject(GameObjectVariable variable)
        {
            SetRefrenceAsGameObject(variable.value);
        }
        public void SetRefrenceAsGameObject(GameObject value)
        {
            DebugMessage.Log(debug, this, "Set Refrence As Gameobject");
            // Stores the GameObject's transform, so later flips act on that object; a null
            // argument throws here and leaves the reference unchanged.
            refrence.value = value.transform;
        }
        public void FlipX()
        {
            DebugMessage.Log(debug, this, "Flip X");
            // localScale is returned as a struct copy, so the edited vector must be written back.
            Vector3 newScale = refrence.value.localScale;
            newScale.x = -newScale.x;
            refrence.value.localScale = newScale;
        }
        public void FlipY()
        {
            DebugMessage.Log(debug, this, "Flip Y");
            Vector3 newScale = refrence.value.localScale;
            newScale.y = -newScale.y;
            refrence.value.localScale = newScale;
        }
        public void FlipZ()
        {
            DebugMessage.Log(debug, this, "Flip Z");
            Vector3 newScale = refrence.value.localScale;
            newScale.z = -newScale.z;
            refrence.value.localScale = newScale;
        }
        public void FlipTransform()
        {
            DebugMessage.Log(debug, this, "Flip Transform");
            // Negates all three axes at once: (1, 2, 3) becomes (-1, -2, -3).
            refrence.value.localScale = -refrence.value.localScale;
        }
    }
}
