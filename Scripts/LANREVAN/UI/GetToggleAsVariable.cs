/*
 * Stores the target Toggle's isOn in a BoolVariable by assigning value directly.
 * ToggleExtended.GetIsOn does the same and is named in the header.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI
{
    public class GetToggleAsVariable : GetComponentAsVariable<Toggle>
    {
        [Header("DEPRICATED USE TOGGLEEXTENDED INSTEAD")]
        public string toshowheader;

        public void GetIsOnAsVariable(BoolVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Get ison value and store in " + targetVariable);
            targetVariable.value = target.isOn;
        }
    }
}
