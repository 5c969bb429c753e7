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
        [ReadOnly][SerializeField][Tooltip("Target toggle for the isOn and isOff events, is set automatically on awake")] protected Toggle targetToggle;
        [SerializeField] private UnityEvent onToggleIsOn;
        [SerializeField] private UnityEvent onToggleIsOff;

        private void Awake()
        {
            DebugMessage.Log(debug, this, "Get target toggle and add listener to Toggle's onValueChanged event");
            // Fetched at runtime, so the inspector value is overwritten. RequireComponent keeps a
            // Toggle on this object.
            targetToggle = GetComponent<Toggle>();
            // The listener exists only from Awake on, so isOn changes made before that raise
            // neither event.
            targetToggle.onValueChanged.AddListener((value) => CheckIsOn(value));
        }

        private void CheckIsOn(bool value)
        {
            DebugMessage.Log(debug, this, "Check is on " + value.ToString());
            // Reads the toggle state rather than the argument. They agree when onValueChanged
            // raises this.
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
