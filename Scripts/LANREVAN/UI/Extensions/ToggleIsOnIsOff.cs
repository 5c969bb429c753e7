/*
 * Forwards a sibling Toggle's value changes to one of two UnityEvents: onToggleIsOn when the
 * toggle ends up on, onToggleIsOff when it ends up off. Awake finds the Toggle and subscribes, so
 * only changes made after Awake reach the events.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Toggle))]
    public class ToggleIsOnIsOff : MonoBehaviourBase
    {
        [Header("Toggle Is On Is Off", order = 0)]
        [Depricated("Depricated use ToggleExtended instead")]
        [HeaderInfo("This component responds to the onValueChanged event in the Toggle with either onToggleIsOn or onToggleIsOff", order = 1)]
        [ReadOnly, Tooltip("Target toggle for the isOn and isOff events, is set automatically on awake")]
        public Toggle targetToggle = default;

        [SerializeField] private UnityEvent onToggleIsOn = default;
        [SerializeField] private UnityEvent onToggleIsOff = default;

        void Awake()
        { 
            DebugMessage.Log(debug, this, "Get target toggle and add listener to Toggle's onValueChanged event");
            targetToggle = GetComponent<Toggle>();
            // The listener is added once here, and each later change of the toggle value runs
            // CheckIsOn.
            targetToggle.onValueChanged.AddListener((bool value) => { CheckIsOn(value); });
        }

        void CheckIsOn(bool value)
        { 
            DebugMessage.Log(debug, this, "Check is on " + value);

            // Branches on the toggle's isOn read at call time, while the passed value is only
            // logged.
            if (targetToggle.isOn)
            {
                onToggleIsOn.OnInvoke(this);
            }
            else
            {
                onToggleIsOff.OnInvoke(this);
            }
        }
    }
}
