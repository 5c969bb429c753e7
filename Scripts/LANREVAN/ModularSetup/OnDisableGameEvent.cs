/*
 * Fires the onDisable event each time Unity disables this component, including when its GameObject
 * is deactivated and just before it is destroyed.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnDisableGameEvent : MonoBehaviourBase
    {
        [Header("On Disabled Game Event", order = 0)]
        [HeaderInfo("This event is fired on disable. When the gameobject or component is toggled", order = 1)]
        public UnityEvent onDisable;

        void OnDisable()
        {
            DebugMessage.Log(debug, this, "On Disable");

            onDisable.OnInvoke(this);
        }
    }
}
