/*
 * Fires the OnStart event from Start, once, after Awake and OnEnable and before this component's
 * first frame update.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnStartGameEvent : MonoBehaviourBase
    {
        [Header("On Start Game Event", order = 0)]
        [HeaderInfo("This event is fired on start", order = 1)]
        public UnityEvent OnStart;

        void Start()
        {
            DebugMessage.Log(debug, this, "Start");

            OnStart.OnInvoke(this);
        }
    }

}
