/*
 * Fires the OnAwake event from Awake, once per instance, even when this component starts disabled
 * but its GameObject is active.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnAwakeGameEvent : MonoBehaviourBase
    {
        [Header("On Awake Game Event", order = 0)]
        [HeaderInfo("This event is fired on awake", order = 1)]
        public UnityEvent OnAwake;

        void Awake()
        {
            DebugMessage.Log(debug, this, "Awake");

            OnAwake.OnInvoke(this);
        }
    }
}
