/*
 * Component that sets rotation, position and scale on the Transform of its own GameObject, from
 * Vector3Variable, FloatVariable or plain float input. Whole-vector setters write the Vector3
 * straight to the Transform property. Per-axis setters read the current vector, replace one
 * component and write the vector back, because these Transform properties are value-type copies.
 * FloatVariable overloads read the variable once and forward to the float overload, so later
 * changes to the variable are not followed.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class SetTransformAsVariable : SetComponentAsVariable<Transform>
    {

    #region Local Rotation


        /// <summary>
        /// Euler angles in degrees relative to the parent; Unity stores a rotation, so reading
        /// localEulerAngles back can give equivalent but different numbers.
        /// </summary>
        public void SetLocalRotation(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Set local rotation to " + _target.value);
            target.localEulerAngles = _target.value;
        }

        /// <summary>
        /// Each of these reads the variable's value once and calls the float overload of the same
        /// axis.
        /// </summary>
        public void SetLocalXRotation(FloatVariable _target) => SetLocalXRotation(_target.value); 
        public void SetLocalYRotation(FloatVariable _target) => SetLocalYRotation(_target.value);  
        public void SetLocalZRotation(FloatVariable _target) => SetLocalZRotation(_target.value);  

        public void SetLocalXRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Set local X rotation to " + _target);
            // localEulerAngles returns a copy, so the axis is changed on a local and the whole
            // vector written back; assigning target.localEulerAngles.x directly does not compile.
            Vector3 newRotation = target.localEulerAngles;
            // With current angles (10, 20, 30) and input 90, (90, 20, 30) is written; the kept
            // axes are Unity's reading of the current rotation, which can differ from what was
            // last written, such as 370 reading back as 10.
            newRotation.x = _target;
            target.localEulerAngles = newRotation;
        }
        public void SetLocalYRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Get local Y rotation to " + _target);
            Vector3 newRotation = target.localEulerAngles;
            newRotation.y = _target;
            target.localEulerAngles = newRotation;
        }
        public void SetLocalZRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Get local Z rotation to " + _target);
            Vector3 newRotation = target.localEulerAngles;
            newRotation.z = _target;
            target.localEulerAngles = newRotation;
        }

    #endregion
    #region Global Rotation

        /// <summary>
        /// World-space rotation, so the resulting local rotation depends on the parent's rotation.
        /// </summary>
        public void SetGlobalRotation(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Set Global rotation to " + _target.value);
            target.eulerAngles = _target.value;
        }

        public void SetGlobalXRotation(FloatVariable _target) => SetGlobalXRotation(_target.value);
        public void SetGlobalYRotation(FloatVariable _target) => SetGlobalYRotation(_target.value);
        public void SetGlobalZRotation(FloatVariable _target) => SetGlobalZRotation(_target.value);

        public void SetGlobalXRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global X rotation to " + _target);
            // Same read, change one axis, write back pattern as the local setters, but against
            // world-space angles.
            Vector3 newRotation = target.eulerAngles;
            newRotation.x = _target;
            target.eulerAngles = newRotation;

        }
        public void SetGlobalYRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global Y rotation to " + _target);
            Vector3 newRotation = target.eulerAngles;
            newRotation.y = _target;
            target.eulerAngles = newRotation;

        }
        public void SetGlobalZRotation(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global Z rotation to " + _target);
            Vector3 newRotation = target.eulerAngles;
            newRotation.z = _target;
            target.eulerAngles = newRotation;
        }

    #endregion
    #region Global Position

        /// <summary>
        /// Writes the variable's value as target's world position.
        /// </summary>
        public void GetGlobalPosition(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Global Position to " + _target);
            target.position = _target.value;

        }


        public void SetGlobalXPosition(FloatVariable _target) => SetGlobalXPosition(_target.value);
        public void SetGlobalYPosition(FloatVariable _target) => SetGlobalYPosition(_target.value);
        public void SetGlobalZPosition(FloatVariable _target) => SetGlobalZPosition(_target.value);

        public void SetGlobalXPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global X Position to " + _target);
            // Only x changes; y and z keep the current world position, so (1, 2, 3) with input 5
            // becomes (5, 2, 3).
            Vector3 newPos = target.position;
            newPos.x = _target;
            target.position = newPos;

        }
        public void SetGlobalYPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global Y Position to " + _target);
            Vector3 newPos = target.position;
            newPos.y = _target;
            target.position = newPos;

        }
        public void SetGlobalZPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Global Z Position to " + _target);
            Vector3 newPos = target.position;
            newPos.z = _target;
            target.position = newPos;
        }



    #endregion
    #region Local Position

        /// <summary>
        /// Position relative to the parent, in the parent's space.
        /// </summary>
        public void SetLocalPosition(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Get Local Position to " + _target.value);
            target.localPosition = _target.value;
        }

        public void SetLocalXPosition(FloatVariable _target) => SetLocalXPosition(_target.value);
        public void SetLocalYPosition(FloatVariable _target) => SetLocalYPosition(_target.value);
        public void SetLocalZPosition(FloatVariable _target) => SetLocalZPosition(_target.value);

        public void SetLocalXPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local X Position to " + _target);
            // Same pattern as the world setters, applied to the position relative to the parent.
            Vector3 newPos = target.localPosition;
            newPos.x = _target;
            target.localPosition = newPos;
        }
        public void SetLocalYPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local Y Position to " + _target);
            Vector3 newPos = target.localPosition;
            newPos.y = _target;
            target.localPosition = newPos;
        }
        public void SetLocalZPosition(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local Z Position to " + _target);
            Vector3 newPos = target.localPosition;
            newPos.z = _target;
            target.localPosition = newPos;
        }



    #endregion
    #region Scale

        /// <summary>
        /// Scale is only set locally; Transform offers no settable world scale, so the visible size
        /// also depends on the parents' scales.
        /// </summary>
        public void SetLocalScale(Vector3Variable _target)
        {
            DebugMessage.Log(debug, this, "Set Local Scale to " + _target.value);
            target.localScale = _target.value;
        }

        public void SetLocalXScale(FloatVariable _target) => SetLocalXScale(_target.value);
        public void SetLocalYScale(FloatVariable _target) => SetLocalYScale(_target.value);
        public void SetLocalZScale(FloatVariable _target) => SetLocalZScale(_target.value);

        public void SetLocalXScale(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local X Scale to " + _target);
            // No range is enforced; an axis set to 0 flattens the object along that axis and a
            // negative value mirrors it.
            Vector3 newScale = target.localScale;
            newScale.x = _target;
            target.localScale = newScale;
        }
        public void SetLocalYScale(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local Y Scale to " + _target);
            Vector3 newScale = target.localScale;
            newScale.y = _target;
            target.localScale = newScale;
        }
        public void SetLocalZScale(float _target)
        {
            DebugMessage.Log(debug, this, "Set Local Z Scale to " + _target);
            Vector3 newScale = target.localScale;
            newScale.z = _target;
            target.localScale = newScale;
        }

    #endregion
    }
}
