/*
 * Holds a Transform reference in a variable asset and copies its position, rotation or scale,
 * whole or per axis, in world or local space, into Vector3 or float variables. Setters write world
 * position back to the transform, whole or per axis, and ResetRotation clears the world rotation.
 * Each call reads or writes the live transform at that moment, so target variables hold snapshots
 * that do not follow later movement.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Transform", order = -100)]
    public class TransformVariable : ComponentVariable<Transform, TransformVariable>
    {
        public void GetLocalRotation(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get local rotation in " + target);

            // Unity returns Euler angles normalised to the 0–360 range, so an axis rotated by -90
            // degrees reads back as 270.
            target.value = value.localEulerAngles;
        }
        public void GetLocalXRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get local X rotation in " + target);

            target.value = value.localEulerAngles.x;
        }

        public void GetLocalYRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get local Y rotation in " + target);

            target.value = value.localEulerAngles.y;
        }
        public void GetLocalZRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get local Z rotation in " + target);

            target.value = value.localEulerAngles.z;
        }
        public void GetGlobalRotation(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get Global rotation in " + target);

            // eulerAngles is the world rotation combining all parent rotations, so it matches
            // localEulerAngles only when no parent is rotated.
            target.value = value.eulerAngles;
        }
        public void GetGlobalXRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global X rotation in " + target);

            target.value = value.eulerAngles.x;
        }

        public void GetGlobalYRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Y rotation in " + target);

            target.value = value.eulerAngles.y;
        }
        public void GetGlobalZRotation(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Z rotation in " + target);

            target.value = value.eulerAngles.z;
        }
        public void GetGlobalPosition(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get Global Position in " + target);

            // position is in world space; for a transform with no parent it equals localPosition.
            target.value = value.position;
        }
        public void GetGlobalXPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global X Position in " + target);

            target.value = value.position.x;
        }

        public void GetGlobalYPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Y Position in " + target);

            target.value = value.position.y;
        }
        public void GetGlobalZPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Z Position in " + target);

            target.value = value.position.z;
        }
        public void GetLocalPosition(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get Local Position in " + target);

            // localPosition is expressed in the parent's space, so under a parent scaled by 2 a
            // local offset of 1 appears as 2 in world space.
            target.value = value.localPosition;
        }
        public void GetLocalXPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local X Position in " + target);

            target.value = value.localPosition.x;
        }

        public void GetLocalYPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local Y Position in " + target);

            target.value = value.localPosition.y;
        }
        public void GetLocalZPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local Z Position in " + target);

            target.value = value.localPosition.z;
        }
        public void GetGlobalScale(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get Global Scale in " + target);

            // lossyScale multiplies the scales down the hierarchy, e.g. parent 2 and child 3 give
            // 6; with rotated, non-uniformly scaled parents it cannot express skew and is only an
            // approximation.
            target.value = value.lossyScale;
        }
        public void GetGlobalXScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global X Scale in " + target);

            target.value = value.lossyScale.x;
        }

        public void GetGlobalYScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Y Scale in " + target);

            target.value = value.lossyScale.y;
        }
        public void GetGlobalZScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Global Z Scale in " + target);

            target.value = value.lossyScale.z;
        }
        public void GetLocalScale(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Get Local Scale in " + target);

            // localScale is the scale set on this transform alone, ignoring parents.
            target.value = value.localScale;
        }
        public void GetLocalXScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local X Scale in " + target);

            target.value = value.localScale.x;
        }

        public void GetLocalYScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local Y Scale in " + target);

            target.value = value.localScale.y;
        }
        public void GetLocalZScale(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Get Local Z Scale in " + target);

            target.value = value.localScale.z;
        }
        public void SetPosition(Vector3Variable target)
        {
            DebugMessage.Log(debug, this, "Set position to " + target.value);

            // Writes world position, so under a moved parent the local position changes to
            // whatever keeps the object at target.value in world space.
            value.position = target.value;
        }
        public void SetXPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set X position to " + target.value);

            // Transform.position returns a Vector3 copy, so one axis is changed on the copy and
            // the whole vector is assigned back; the other two axes keep their current world
            // values.
            Vector3 targetPosition = value.position;
            targetPosition.x = target.value;
            value.position = targetPosition;
        }
        public void SetYPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set Y position to " + target.value);

            Vector3 targetPosition = value.position;
            targetPosition.y = target.value;
            value.position = targetPosition;
        }
        public void SetZPosition(FloatVariable target)
        {
            DebugMessage.Log(debug, this, "Set Z position to " + target.value);

            Vector3 targetPosition = value.position;
            targetPosition.z = target.value;
            value.position = targetPosition;
        }
        public void ResetRotation()
        {
            DebugMessage.Log(debug, this, "Reset Rotation");

            // Sets the world rotation to identity, so under a rotated parent the local rotation
            // becomes the inverse of the parent's rather than zero.
            value.rotation = Quaternion.identity;
        }
    }
}
