/*
 * Holds a UI Toggle reference in a variable asset and exposes setters that change that toggle's
 * checked and interactable state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/UI/Toggle", order = -100)]
    public class ToggleVariable : Variable<Toggle, ToggleVariable>
    {
        public void SetToggle(bool targetValue)
        {
            DebugMessage.Log(debug, this, "Set toggle ison " + targetValue.ToString());

            // Setting isOn through the property fires the toggle's onValueChanged listeners when
            // the state actually changes.
            value.isOn = targetValue;
        }
        public void SetInteractable (bool targetValue)
        {
            DebugMessage.Log(debug, this, "Set toggle interactable " + targetValue.ToString());

            value.interactable = targetValue;
        }
    }
}
