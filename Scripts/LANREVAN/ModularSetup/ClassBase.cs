/*
 * Serializable base for plain, non-component classes, giving each a description text, a debug flag
 * for DebugMessage calls, and access to the shared coroutine runner.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class ClassBase
    {
        [Space(order = 1)]
        [SerializeField, TextArea(1, 100), HeaderInfo("A description for this section", order = 2)] internal string description;
        [HeaderInfo("Used to activate the debugmessages for this object")] public bool debug;

        public ScriptableObjectCoroutineRunner coroutineRunner
        {
            get
            {
                return ScriptableObjectCoroutineRunner.Instance;
            }
        }
    }
}
