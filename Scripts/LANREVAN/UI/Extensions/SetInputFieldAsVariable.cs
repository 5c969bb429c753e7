/*
 * Writes a StringVariable's value into the target InputField's text unchanged.
 * InputFieldExtended.SetText does the same and is named in the header.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(InputField))]
    public class SetInputFieldAsVariable : SetTargetAsVariable<InputField>
    {
        [Header("DEPRICATED USE INPUTFIELD EXTENDED INSTEAD")]
        public string toshowheader;

        public void SetText(StringVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set text to " + targetVariable.value);
            target.text = targetVariable.value;
        }
    }
}
