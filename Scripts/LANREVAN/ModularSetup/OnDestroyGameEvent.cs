/*
 * Fires the onDestroy event from Unity's OnDestroy, when this component or its GameObject is
 * destroyed, including on scene unload.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnDestroyGameEvent : MonoBehaviourBase
    {
        [Header("On Destroy Game Event", order = 0)]
        [HeaderInfo("This event is fired on destroy", order = 1)]
        public UnityEvent onDestroy;

        void OnDestroy()
        {
            DebugMessage.Log(debug, this, "On Destroy");

            onDestroy.OnInvoke(this);
        }
    }
}
