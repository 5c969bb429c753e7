/*
 * Copies one aspect of a Transform into a variable object on request: rotation as Euler angles,
 * position, or scale, each in local or world space. The value goes either into a whole
 * Vector3Variable or, as a single axis, into a FloatVariable. Each call takes a one-time snapshot,
 * and nothing is updated when the Transform later moves. Because every GameObject has a Transform,
 * the base Awake always finds one when none is assigned.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class GetTransformAsVariable : GetComponentAsVariable<Transform>
    {
        /// <summary>
        /// Local Euler angles are relative to the parent and come back in the 0 to 360 range, so a
        /// rotation set to -30 degrees about X reads 330 here.
        /// </summary>
        public void GetLocalRotation(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get local rotation in " + _target);

            _target.value = target.localEulerAngles;
        }
        /// <summary>
        /// Single-axis reads take one component of the same Euler conversion of the whole rotation,
        /// so an X of 180 may come back as 0 with Y and Z at 180.
        /// </summary>
        public void GetLocalXRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get local X rotation in " + _target);

            _target.value = target.localEulerAngles.x;
        }
        public void GetLocalYRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get local Y rotation in " + _target);

            _target.value = target.localEulerAngles.y;
        }
        public void GetLocalZRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get local Z rotation in " + _target);

            _target.value = target.localEulerAngles.z;
        }

        /// <summary>
        /// World Euler angles include every parent's rotation; with no parent they equal the local
        /// angles.
        /// </summary>
        public void GetGlobalRotation(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Global rotation in " + _target);

            _target.value = target.eulerAngles;
        }
        public void GetGlobalXRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global X rotation in " + _target);

            _target.value = target.eulerAngles.x;
        }
        public void GetGlobalYRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Y rotation in " + _target);

            _target.value = target.eulerAngles.y;
        }
        public void GetGlobalZRotation(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Z rotation in " + _target);

            _target.value = target.eulerAngles.z;
        }

        /// <summary>
        /// World position in scene units; for a root object it matches localPosition.
        /// </summary>
        public void GetGlobalPosition(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Position in " + _target);

            _target.value = target.position;
        }
        public void GetGlobalXPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global X Position in " + _target);

            _target.value = target.position.x;
        }
        public void GetGlobalYPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Y Position in " + _target);

            _target.value = target.position.y;
        }
        public void GetGlobalZPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Z Position in " + _target);

            _target.value = target.position.z;
        }
        
        /// <summary>
        /// Position relative to the parent, undoing the parent's position, rotation and scale. For
        /// example, a child at world x 4 under a parent at x 2 with scale 2 reads x 1.
        /// </summary>
        public void GetLocalPosition(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Position in " + _target);

            _target.value = target.localPosition;
        }
        public void GetLocalXPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local X Position in " + _target);

            _target.value = target.localPosition.x;
        }
        public void GetLocalYPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Y Position in " + _target);

            _target.value = target.localPosition.y;
        }
        public void GetLocalZPosition(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Z Position in " + _target);

            _target.value = target.localPosition.z;
        }

        /// <summary>
        /// lossyScale multiplies in every parent's scale, for example local scale 2 under a parent
        /// with scale 3 reads 6. It can only approximate the scale when a parent is both rotated
        /// and scaled unevenly.
        /// </summary>
        public void GetGlobalScale(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Scale in " + _target);

            _target.value = target.lossyScale;
        }
        public void GetGlobalXScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global X Scale in " + _target);

            _target.value = target.lossyScale.x;
        }
        public void GetGlobalYScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Y Scale in " + _target);

            _target.value = target.lossyScale.y;
        }
        public void GetGlobalZScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Z Scale in " + _target);

            _target.value = target.lossyScale.z;
        }

        /// <summary>
        /// Scale as set on this Transform alone, ignoring parents.
        /// </summary>
        public void GetLocalScale(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Scale in " + _target);

            _target.value = target.localScale;
        }
        public void GetLocalXScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local X Scale in " + _target);

            _target.value = target.localScale.x;
        }
        public void GetLocalYScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Y Scale in " + _target);

            _target.value = target.localScale.y;
        }
        public void GetLocalZScale(FloatVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Z Scale in " + _target);

            _target.value = target.localScale.z;
        }
    }
}
