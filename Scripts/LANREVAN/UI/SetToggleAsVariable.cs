/*
 * Sets the target Toggle's isOn from a BoolVariable, which raises the Toggle's onValueChanged when
 * the state changes. ToggleExtended.SetIsOn replaces it.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI
{
    public class SetToggleAsVariable : SetTargetAsVariable<Toggle>
    {
        [Header("DEPRICATED USE TOGGLE EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetIsOnAsVariable(BoolVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set ison value to " + targetVariable);
            target.isOn = targetVariable.value;
        }
    }
}
