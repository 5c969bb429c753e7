/*
 * Maps names to UnityEvents so that one AnimationEvent(string) call, for example from an animation
 * clip, can fire the matching event. The list is searched in order; only the first entry whose
 * name matches fires, and a warning is logged when no entry matches.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Utilities.Animation
{
    public class AnimationEvents : MonoBehaviourBase
    {
        /// <summary>
        /// One name-to-event pair, serialized so the list can be edited in the inspector.
        /// </summary>
        [System.Serializable]
        internal class NamedEvent
        {
            [SerializeField]
            internal string eventName;
            [SerializeField]
            internal UnityEvent onEvent;
        }

        [Header("Animation Events")]
        [HeaderInfo("Used to trigger animations from animations by inserting a string into the method")]
        [SerializeField]
        private List<NamedEvent> events = new List<NamedEvent>();

        public void AnimationEvent(string eventName)
        {
            DebugMessage.Log(debug, this, "Animation Event for " + eventName);
            foreach(NamedEvent namedEvent in events)
            {
                // The comparison is exact and case-sensitive; with duplicate names only the first
                // entry fires, because of the return below.
                if(namedEvent.eventName == eventName)
                {
                    namedEvent.onEvent.OnInvoke(this);
                    return;
                }
            }

            DebugMessage.LogWarning(debug, this, "Animation event not found");
        }
    }
}
