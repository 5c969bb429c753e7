/*
 * Fires the onEnable event each time this component becomes enabled and active, first right after
 * Awake and then on every re-enable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnEnableGameEvent : MonoBehaviourBase
    {
        [Header("On Enabled Game Event", order = 0)]
        [HeaderInfo("This event is fired on enable", order = 1)]
        public UnityEvent onEnable;

        void OnEnable()
        {
            DebugMessage.Log(debug, this, "On Enable");

            onEnable.OnInvoke(this);
        }
    }

}
