using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Script for changing values in a <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet"/>
    /// <para>Used to add or remove values from a runtime set</para>
    /// </summary>
    public class ChangeMountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet : MonoBehaviourBase
    {
        [Header("Change Mountable ObjectInteraction GameObject Set Layer Double Value RuntimeSet")]
        [SerializeField]
        private MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet runtimeSet;

        /// <summary>
        /// Add and Remove both pass this one serialized instance. The pairing of mountable object
        /// and layer setter is configured here in the inspector.
        /// </summary>
        [Space, SubHeader("Change Value")]
        [SerializeField]
        private MountableObjectInteractionGameObjectSetLayerDoubleValue changeValue;

        /// <summary>
        /// Adds the change value to the runtime set
        /// </summary>
        public void AddToRuntimeSet()
        {
            DebugMessage.Log(debug, this, $"Add To Runtime Set");
            runtimeSet.Add(changeValue);
        }

        /// <summary>
        /// Removes the change value from the runtime set
        /// </summary>
        public void RemoveFromRuntimeSet()
        {
            DebugMessage.Log(debug, this, $"Remove From Runtime Set");
            runtimeSet.Remove(changeValue);
        }
    }
}
