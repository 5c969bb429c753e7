/*
 * Base for components that subscribe to a GameEvent and react in OnEventRaised, which each
 * subclass implements. While isListening is set, enabling the component registers it with
 * gameEvent and disabling it unregisters it, so the subscription follows the component's enabled
 * state. When isListening is off, nothing is registered and OnEventRaised has to be called
 * directly. isDisabled is only stored here; subclasses read it to skip their response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public abstract class GameEventListener : MonoBehaviourBase
    {
        [Header("Game Event Listener")]
        [HeaderInfo("A game event listener will register to the 'Game Event' targeted. When this event is raised this listener will have other events raised", order = 1)]
        [HeaderInfo("When not listening, raise the OnEventRaised method from external source", order = 2)]
        [HeaderInfo("When disabled, the event wont raise")]
        [SerializeField] internal bool isDisabled;

        [Tooltip("The game event this listener belongs to")]
        [ShowWithBool(nameof(isListening), true)]
        public GameEvent gameEvent;

        /// <summary>
        /// Read in both OnEnable and UnregisterListener. Turning it off while registered means
        /// OnDisable no longer unregisters this listener.
        /// </summary>
        [SerializeField] private bool isListening = true;

        public abstract void OnEventRaised();

        #region Mono

        void OnEnable()
        {
            DebugMessage.Log(debug, this, "OnEnable");

            if (isListening)
            {
                try
                {
                    // The gameEvent.name access runs before RegisterListener, so an unassigned
                    // event throws here and lands in the catch. That warning is logged even with
                    // debug off.
                    DebugMessage.Log(debug, this, "is listening, resister listener to " + gameEvent.name);
                    RegisterListener();
                }
                catch (System.NullReferenceException e)
                {
                    DebugMessage.LogWarning(true, this, "No GameEvent assigned to listener. " + e.ToString());
                }
            }
        }
        void OnDisable()
        {
            DebugMessage.Log(debug, this, "OnDisable");

            try
            {
                UnregisterListener();
            }
            catch (System.NullReferenceException e)
            {
                // Logged only when debug is on, so a missing event on disable is otherwise silent.
                DebugMessage.LogError(debug, this, e.ToString());
            }
        }

        #endregion

        public void RegisterListener()
        {
            DebugMessage.Log(debug, this, "Register Listener");
            gameEvent.RegisterListener(this);
        }

        public void UnregisterListener()
        {
            if (isListening)
            {
                DebugMessage.Log(debug, this, "Unregister Listener");
                gameEvent.UnregisterListener(this);
            }
        }

        public void SetDisabled(bool value)
        {
            DebugMessage.Log(debug, this, "Set disabled to " + value.ToString());

            isDisabled = value;
        }
    }
}
