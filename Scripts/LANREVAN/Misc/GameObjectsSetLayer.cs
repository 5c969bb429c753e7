/*
 * Puts every GameObject in a list on one layer, given by name or by index, taken from serialized
 * references, Variables or direct values. Each by-name or by-index call then raises its own
 * UnityEvent. A ScriptableObject variable wraps a scene instance of the component so assets can
 * forward the same calls, and it catches and warns on any failure.
 */
namespace LANREVAN.Misc
{
    using System;
    using System.Collections.Generic;

    using LANREVAN.ModularSetup;
    using UnityEngine;
    public class GameObjectsSetLayer : MonoBehaviourBase
    {
        [Header("Game Objects Set Layer")]
        [Space]
        [SerializeField] List<GameObject> targets = new List<GameObject>();
        [SerializeField] StringReference layerName;
        [SerializeField] IntReference layerIndex;
        [Space]
        [SubHeader("Events")]
        [SerializeField] UnityEvent onSetLayerByIndex;
        [SerializeField] UnityEvent onSetLayerByName;
        public void SetLayerByName()
        {
            // The parameterless forms read the serialized references, so they can be wired
            // straight to events.
            SetLayerByName(layerName.value);
        }
        public void SetLayerByIndex()
        {
            SetLayerByIndex(layerIndex.value);
        }
        public void SetLayerByName(StringVariable target)
        {
            SetLayerByName(target.value);
        }
        public void SetLayerByName(string value)
        {
            DebugMessage.Log(debug, this, "Set targets layers to " + value);
            // NameToLayer returns -1 for a name with no defined layer, and that -1 is passed on to
            // every target unchanged.
            SetLayer(LayerMask.NameToLayer(value));
            onSetLayerByName.OnInvoke(this);
        }
        public void SetLayerByIndex(IntVariable target)
        {
            SetLayerByIndex(target.value);
        }
        public void SetLayerByIndex(int value)
        {
            // The layer name is computed only for the log; the index itself is applied as given.
            DebugMessage.Log(debug, this, "Set targets layers to " + LayerMask.LayerToName(value));
            SetLayer(value);
            onSetLayerByIndex.OnInvoke(this);
        }
        /// <summary>
        /// A null or destroyed target is skipped. Any other exception on one target ends the loop,
        /// so later targets keep their layer. The exception is logged and not rethrown, so the
        /// caller's event still fires.
        /// </summary>
        void SetLayer(int value)
        {
            try
            {
                foreach (var target in targets)
                {
                    if (target == null) continue;
                    target.layer = value;
                }
            }
            catch (Exception e)
            {
                DebugMessage.LogError(true, this, "Error in setting layers. " + e.ToString());
            }
        }
    }

    /// <summary>
    /// Lets assets call the layer methods on whichever GameObjectsSetLayer the variable currently
    /// holds.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/Variable/GameObjectSetLayerVariable")]
    public class GameObjectsSetLayerVariable : ComponentVariable<GameObjectsSetLayer, GameObjectsSetLayerVariable>
    {
        public void SetLayerByIndex(IntVariable input)
        {
            SetLayerByIndex(input.value);
        }
        public void SetLayerByIndex(int input)
        {
            // The bare catch treats any failure as a missing target, so an exception thrown by a
            // listener on the component's event is reported with the same warning.
            try
            {
                DebugMessage.Log(debug, this, "Set Layer By index to " + input + " on " + this.value);
                this.value.SetLayerByIndex(input);
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant set layer by index, no target");
            }
        }
        public void SetLayerByName(StringVariable input)
        {
            SetLayerByName(input.value);
        }
        public void SetLayerByName(string input)
        {
            try
            {
                DebugMessage.Log(debug, this, "Set Layer By Name to " + input + " on " + this.value);
                this.value.SetLayerByName(input);
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant set layer by name, no target");
            }
        }
    }
}
