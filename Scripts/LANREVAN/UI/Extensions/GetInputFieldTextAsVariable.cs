/*
 * Copies the target InputField's text into a StringVariable through SetValue when an event calls
 * it. Its header names InputFieldExtended as the replacement.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(InputField))]
    public class GetInputFieldTextAsVariable : GetComponentAsVariable<InputField>
    {
        [Header("DEPRICATED USE INPUTFIELD EXTENDED INSTEAD")]
        public string toshowheader;

        public void GetInputFieldTextValue(StringVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set target variable value to " + target.text);
            targetVariable.SetValue(target.text);
        }
    }
}
