/*
 * Base for the project's ScriptableObject assets. It adds a description, a debug flag and
 * read-only identifier fields, turns Unity's OnEnable and OnDisable into overridable Enable and
 * Disable hooks, and exposes the shared coroutine runner.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class ScriptableObjectBase : ScriptableObject
    {
        [Space(order = 0)]
        [SerializeField, TextArea(1, 100), HeaderInfo("Used to add a description to this object if needed", order = 1)] string description;
        [HeaderInfo("Used to activate the debugmessages for this object")] public bool debug;

        [SerializeField, ReadOnly] public string GUID;
        [SerializeField, ReadOnly] public int ID;
        [SerializeField, ReadOnly] public string label;

        /// <summary>
        /// ScriptableObjects cannot start coroutines themselves, so this hands out the
        /// MonoBehaviour singleton instead.
        /// </summary>
        public ScriptableObjectCoroutineRunner coroutineRunner
        {
            get
            {
                return ScriptableObjectCoroutineRunner.Instance;
            }
        }

        /// <summary>
        /// Subclasses hook in by overriding Disable; DelayedGameEventFloat does this to stop its
        /// pending coroutine.
        /// </summary>
        void OnDisable()
        {
            DebugMessage.Log(debug, this, "OnDisable");

            Disable();
        }
        void OnEnable()
        {
            DebugMessage.Log(debug, this, "OnEnable");

            //Set the hide flag so this asset isn't unloaded when it is unused
            hideFlags = HideFlags.DontUnloadUnusedAsset;
            Enable();
        }
        public virtual void Disable()
        {
            DebugMessage.Log(debug, this, "Disable");
        }
        public virtual void Enable()
        {
            DebugMessage.Log(debug, this, "Enable");
        }

        void OnDestroy()
        {
            DebugMessage.Log(debug, this, "OnDestroy");
        }
    }
}
