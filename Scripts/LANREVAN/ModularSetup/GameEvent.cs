/*
 * Event asset whose Raise invokes onEvent first and then every registered GameEventListener,
 * unless isDisabled is set. Listeners are added through RegisterListener and removed through
 * UnregisterListener; the list is public and visible in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/GameEvent/GameEvent", order = -98)]
    public class GameEvent : ScriptableObjectBase
    {
        [Header("Event", order = 0)]
        [SerializeField] private BoolReference isDisabled;
        
        [HeaderInfo("The list of listeners for this game event", order = 1)] public List<GameEventListener> listeners = new List<GameEventListener>();

        [Header("Game Event Listener")]
        [HeaderInfo("Invoked before raising the listeners. Used to change other ScriptableObject assets.")] [SerializeField] private UnityEvent onEvent;

        public bool IsDisabled
        {
            get
            {
                DebugMessage.Log(debug, this, $"Get isDisabled");
                return isDisabled.value;
            }
            set
            {
                DebugMessage.Log(debug, this, $"Set isDisabled to {value}");
                isDisabled.value = value;
            }
        }

        public virtual void Raise()
        {
            // When disabled, neither onEvent nor any listener runs.
            if (isDisabled.value)
            {
                DebugMessage.Log(debug, this, $"Game Event is Disabled");
                return;
            }

            DebugMessage.Log(debug, this, $"Raised with {listeners.Count} listeners");

            // Runs before the listeners, so any assets it changes already hold their new values
            // when the listeners respond.
            onEvent.OnInvoke(this);

            //Loop it in reverse incase a listener is removed during the target iteration
            for (int i = listeners.Count - 1; i >= 0; i--)
            {
                // With listeners A, B and C, C runs first; if C unregisters itself, the list
                // shrinks to A and B, and i = 1 still points at B.
                try
                {
                    DebugMessage.Log(debug, this, $"Listener on {listeners[i].name} is being raised");
                    listeners[i].OnEventRaised();
                }
                catch (System.Exception e)
                {
                    // Always logged; continue moves on to the next lower index, so one throwing
                    // listener does not stop the rest.
                    DebugMessage.LogError(true, this, $"Can't raise listener. {e}");
                    continue;
                }
            }
        }

        public void RegisterListener(GameEventListener listener)
        {
            // Duplicates are ignored, so a listener registered twice is still raised only once per
            // Raise.
            if (!listeners.Contains(listener))
            {
                DebugMessage.Log(debug, this, $"listener added on {listener.name}");
                listeners.Add(listener);
            }
        }
        public void UnregisterListener(GameEventListener listener)
        {
            // Removing a listener that is not in the list does nothing.
            listeners.Remove(listener);
        }
    }
}
