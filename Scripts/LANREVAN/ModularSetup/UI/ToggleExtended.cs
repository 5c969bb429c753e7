/*
 * Extends Toggle so that each change of state fires one of two inspector events, onToggleIsOn or
 * onToggleIsOff, and so that BoolVariable assets can read or set isOn and interactable. The split
 * is wired up once, in Awake, and only covers changes made after that.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    public class ToggleExtended : Toggle
    {
        [Header("Toggle Extended")]
        [SerializeField] private bool debug;

        [HeaderInfo("Responds to the onValueChanged event in the Toggle with either onToggleIsOn or onToggleIsOff", order = 1)]
        [SpaceAttribute()]
        [SerializeField] private UnityEvent onToggleIsOn;
        [SerializeField] private UnityEvent onToggleIsOff;

        protected override void Awake()
        {
            base.Awake();
            DebugMessage.Log(debug, this, "Add listener to Toggle's onValueChanged event");
            // Without this listener neither split event ever fires. It is added after base.Awake
            // so that the Toggle is initialised first.
            onValueChanged.AddListener((value) => CheckIsOn(value));
        }

        private void CheckIsOn(bool value)
        {
            DebugMessage.Log(debug, this, "Check is on " + value.ToString());
            // This checks isOn rather than the value argument. The two agree when onValueChanged
            // calls it, so true raises onToggleIsOn and false raises onToggleIsOff.
            if (isOn)
            {
                onToggleIsOn.OnInvoke(this);
            }
            else
            {
                onToggleIsOff.OnInvoke(this);
            }
        }

        public void GetIsOn(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Get ison value and store in " + target);
            target.value = isOn;
        }

        public void SetIsOn(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Set ison value to " + target);
            // Toggle raises onValueChanged only when the state actually changes, so this call can
            // also fire the split events through CheckIsOn.
            isOn = target.value;
        }

        public void GetInteractable(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Get Interactable in " + target);
            target.value = interactable;
        }

        public void SetInteractable(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Set interactable to " + target.value.ToString());
            interactable = target.value;
        }
    }
}
