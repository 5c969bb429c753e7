/*
 * A two-state toggle whose state lives in a BoolReference, optionally joined to an
 * ObjectToggleGroup that keeps at most one member on. Setting IsOn runs the group bookkeeping and
 * fires onToggledOn or onToggledOff. Asking for the state it already has logs an error and changes
 * nothing. The group switches a member through OnSetToggleActive or OnSetToggleInActive, which go
 * through IsOn and then fire the group-specific events.
 */
namespace LANREVAN.Misc
{
    using System;

    using LANREVAN.ModularSetup;
    using UnityEngine;

    public class ObjectToggle : MonoBehaviourBase
    {
        [Header("Object Toggle")]
        [HeaderInfo("Use the isOn bool in UnityEvent structures to make this toggle")]
        [SerializeField] ObjectToggleGroup toggleGroup;
        [SerializeField] BoolReference isOn;
        [Space]
        [SubHeader("Toggle Callbacks")]
        [SerializeField] UnityEvent onToggledOn;
        [SerializeField] UnityEvent onToggledOff;
        [Space]
        [SubHeader("Toggle Group Callbacks")]
        [SerializeField] UnityEvent onToggledOnByToggleGroup;
        [SerializeField] UnityEvent onToggledOffByToggleGroup;

        public bool IsOn
        {
            get
            {
                return isOn.value;
            }

            set
            {
                if (value)
                {
                    if (isOn.value)
                    {
                        DebugMessage.LogError(true, this, "Toggle already on");
                        return;
                    }
                    // Here the group turns the previous toggle off first. That toggle's IsOn =
                    // false calls DeactivateToggle while it is still the group's active toggle,
                    // which clears it, and only then is this toggle made active.
                    SetToggleActive();
                }
                else
                {
                    if (!isOn.value)
                    {
                        DebugMessage.LogError(true, this, "Toggle not on");
                        return;
                    }
                    SetToggleInactive();
                }
                // Stored after the events, so a listener on onToggledOn or onToggledOff still
                // reads the old state.
                isOn.value = value;
            }
        }

        void OnEnable()
        {
            DebugMessage.Log(debug, this, "On Enable add to togglegroup");
            if (toggleGroup)
            {
                toggleGroup.AddToggleToGroup(this);
            }
        }

        void SetToggleActive()
        {
            DebugMessage.Log(debug, this, "Set Toggle Active");
            if (toggleGroup)
            {
                toggleGroup.ActivateToggle(this);
            }
            onToggledOn.OnInvoke(this);
        }
        void SetToggleInactive()
        {
            DebugMessage.Log(debug, this, "Set Toggle Inactive");
            if (toggleGroup)
            {
                toggleGroup.DeactivateToggle(this);
            }
            onToggledOff.OnInvoke(this);
        }
        internal void OnSetToggleActive()
        {
            DebugMessage.Log(debug, this, "On Set Toggle Active");
            IsOn = true;
            // Fires even when IsOn refused the change because the toggle was already on.
            onToggledOnByToggleGroup.OnInvoke(this);
        }
        internal void OnSetToggleInActive()
        {
            DebugMessage.Log(debug, this, "On Set Toggle Inactive");
            IsOn = false;
            onToggledOffByToggleGroup.OnInvoke(this);
        }
    }
}
