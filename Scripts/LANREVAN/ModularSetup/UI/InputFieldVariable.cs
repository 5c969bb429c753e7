/*
 * A ScriptableObject variable that holds an InputFieldExtended, so that assets and events can
 * activate, deactivate, select, enable or disable that field, or move its caret, without a direct
 * scene link. Every method acts on value, so a field must be assigned before any call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/UI/InputField", order = -100)]
    public class InputFieldVariable : ModularSetup.Variable<InputFieldExtended, InputFieldVariable>
    {
        public void ActivateInputField()
        {
            DebugMessage.Log(debug, this, "Activate Input Field");
            value.ActivateInputField();
        }

        public void DeactivateInputField()
        {
            DebugMessage.Log(debug, this, "Deactivate Input Field");
            value.DeactivateInputField();
        }

        public void SelectInputField()
        {
            DebugMessage.Log(debug, this, "Select Input Field");
            value.Select();
        }

        public void SetInteractable(bool state)
        {
            DebugMessage.Log(debug, this, "Set Interactable to " + state);
            value.interactable = state;
        }

        public void MoveCaretToTextEnd()
        {
            DebugMessage.Log(debug, this, "Move Caret To Text End");
            // Passing false moves the caret to the end without extending a selection.
            value.MoveTextEnd(false);
        }
    }
}
