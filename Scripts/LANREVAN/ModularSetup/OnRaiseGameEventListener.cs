/*
 * The basic GameEvent listener: when raised, it invokes the OnEvent UnityEvent unless isDisabled
 * is set, in which case it logs a warning and does nothing. Subclasses reach this check through
 * base.OnEventRaised.
 */
namespace LANREVAN.ModularSetup
{
    public class OnRaiseGameEventListener : GameEventListener
    {
        [UnityEngine.Header("On Raise Game Event", order = 0)]
        [HeaderInfo("The event is fired when raised from another components unity event", order = 1)]
        public UnityEvent OnEvent;

        public override void OnEventRaised()
        {
            if (isDisabled)
            {
                DebugMessage.LogWarning(debug, this, "Not Raised, the listener is disabled");
                return;
            }

            DebugMessage.Log(debug, this, "Raise OnEvent");

            OnEvent.OnInvoke(this);
        }
    }
}
