using UnityEngine;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.Misc;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Script for setting the layer of gameobjects attached to a mounted object
    /// <para>Use <see cref="AddMountedObject(ObjectInteraction)"/> to add a mounted object to the pool<br>Use <see cref="RemoveMountedObject(ObjectInteraction)"/> to remove object from the pool</para>
    /// <para>Mounted objects can have multiple gameobjects that use a <see cref="GameObjectsSetLayer"/> component. It is used as the target for the pool</para>
    /// </summary>
    public class SetMountedObjectsGameObjectsSetLayer : MonoBehaviourBase
    {
        /// <summary>
        /// Maps each mountable object to the GameObjectsSetLayer that changes its attached
        /// gameobjects. The pool below only selects which of these entries are affected.
        /// </summary>
        [Header("Set Mounted Objects GameObjects Set Layer")]
        [SerializeField]
        private MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet targets;

        /// <summary>
        /// Pool of mounted objects whose layers are changed together. Duplicates are allowed, and
        /// List.Remove drops one occurrence per call.
        /// </summary>
        [SerializeField]
        private List<MountableObjectInteraction> mountedObjects = new List<MountableObjectInteraction>();

        /// <summary>
        /// Add mounted object to pool
        /// </summary>
        /// <param name="target"></param>
        public void AddMountedObject(ObjectInteractionVariable target)
        {
            AddMountedObject(target.value);
        }

        /// <summary>
        /// Add mounted object to pool
        /// </summary>
        /// <param name="target"></param>
        public void AddMountedObject(ObjectInteraction target)
        {
            DebugMessage.Log(debug, this, $"Add Mounted Object {target}");
            try
            {
                mountedObjects.Add((MountableObjectInteraction)target);
            }
            catch
            {
                DebugMessage.LogError(true, this, $"Target is not of mountable object interaction type");
            }
        }

        /// <summary>
        /// Remove mounted object from pool
        /// </summary>
        /// <param name="target"></param>
        public void RemoveMountedObject(ObjectInteractionVariable target)
        {
            RemoveMountedObject(target.value);
        }

        /// <summary>
        /// Remove mounted object from pool
        /// </summary>
        /// <param name="target"></param>
        public void RemoveMountedObject(ObjectInteraction target)
        {
            DebugMessage.Log(debug, this, $"Remove Mounted Object {target}");
            try
            {
                mountedObjects.Remove((MountableObjectInteraction)target);
            }
            catch
            {
                DebugMessage.LogError(true, this, $"Target is not of mountable object interaction type");
            }
        }

        /// <summary>
        /// Sets the layer of all object added to the pool
        /// <para>Layer type string overload</para>
        /// </summary>
        /// <param name="input"></param>
        public void SetLayerByName(StringVariable input)
        {
            SetLayerByName(input.value);
        }

        /// <summary>
        /// Sets the layer of all object added to the pool
        /// <para>Layer type string overload</para>
        /// </summary>
        /// <param name="input"></param>
        public void SetLayerByName(string input)
        {
            DebugMessage.Log(debug, this, $"Set Layer By Name to {input}");
            try
            {
                foreach (MountableObjectInteraction mountedObject in mountedObjects)
                {
                    // Each mounted object needs a pairing in targets. Without one, the lookup
                    // returns null and this call throws. The catch below then ends the loop,
                    // leaving the remaining objects on their old layer.
                    targets.GetOtherValueByMountableObjectInteraction(mountedObject).SetLayerByName(input);
                }
            }
            catch (System.Exception e)
            {
                DebugMessage.LogError(true, this, "Cant set layer by name. " + e);
            }

        }
        /// <summary>
        /// Sets the layer of all object added to the pool
        /// <para>Layer type int overload</para>
        /// </summary>
        /// <param name="input"></param>
        public void SetLayerByIndex(IntVariable input)
        {
            SetLayerByIndex(input.value);
        }

        /// <summary>
        /// Sets the layer of all object added to the pool
        /// <para>Layer type int overload</para>
        /// </summary>
        /// <param name="input"></param>
        public void SetLayerByIndex(int input)
        {
            // Same pass as SetLayerByName but with a layer index, and the same missing-pairing
            // rule applies.
            DebugMessage.Log(debug, this, $"Set Layer By Index to {input}");
            try
            {
                foreach (MountableObjectInteraction mountedObject in mountedObjects)
                {
                    targets.GetOtherValueByMountableObjectInteraction(mountedObject).SetLayerByIndex(input);
                }
            }
            catch(System.Exception e)
            {
                DebugMessage.LogError(true, this, "Cant set layer by index. " + e);
            }
        }
    }
}
