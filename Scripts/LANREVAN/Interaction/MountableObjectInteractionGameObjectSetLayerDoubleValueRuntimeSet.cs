/*
 * A ScriptableObject asset, creatable from the asset menu, that holds pairs of a
 * MountableObjectInteraction and a GameObjectsSetLayer and adds a reverse lookup from the first
 * value to the second. The lookup scans the set's items in order and returns the second value of
 * the first pair whose first value equals the input, or null with a warning.
 */
using UnityEngine;

using LANREVAN.ModularSetup;
using LANREVAN.Misc;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// <para>Runtime set for <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValue"/></para>
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Mount/RuntimeSet/" + nameof(MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet))]
    public class MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet : DoubleValueRuntimeSet<MountableObjectInteractionGameObjectSetLayerDoubleValue, MountableObjectInteractionGameObjectSetLayerDoubleValueVariable, MountableObjectInteractionGameObjectSetLayerDoubleValueReference,
        MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet, MountableObjectInteraction, MountableObjectInteractionVariableStub, GameObjectsSetLayer, GameObjectsSetLayerVariable>
    {
        /// <summary>
        /// Returns the second value of a <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValue"/> by matching the first value given.
        /// <para>Returns null if no match found</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public GameObjectsSetLayer GetOtherValueByMountableObjectInteraction(MountableObjectInteraction input)
        {
            DebugMessage.Log(debug, this, $"Get Value By Mountable Object Interaction");
            // Linear scan: if two pairs share the same first value, only the earlier one is ever
            // returned.
            foreach(MountableObjectInteractionGameObjectSetLayerDoubleValue item in GetItems())
            {
                if (item.value1 == input)
                {
                    DebugMessage.Log(debug, this, $"Match found returning {item.value2}");
                    return item.value2;
                }
            }
            // This warning passes true instead of debug, so it is logged even when debugging is
            // off. SetMountedObjectsGameObjectsSetLayer calls a method directly on the result, so
            // a miss there throws and is caught by its try block.
            DebugMessage.LogWarning(true, this, "No match found, returning null");
            return null;
        }
    }
}
