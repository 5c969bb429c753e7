/*
 * Extends InputField so that events can copy its text to or from a StringVariable and switch
 * between password masking and standard entry. The Select override only calls the base method, and
 * InputFieldVariable.SelectInputField goes through it.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.UI
{
    public class InputFieldExtended : InputField
    {
        [Header("Input Field Extended")]
        [SerializeField] private bool debug;

        public override void Select()
        {
            base.Select();
        }

        public void SetText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Set text to " + target.value);
            // Unlike TextExtended.SetText, the value is assigned unchanged, so an escaped
            // backslash-n stays as typed.
            text = target.value;
        }

        public void GetText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get text in " + target);
            target.value = text;
        }

        public void SetContentTypeToPassword()
        {
            DebugMessage.Log(debug, this, "Set Content Type To Password");
            contentType = ContentType.Password;
        }

        public void SetContentTypeToStandard()
        {
            DebugMessage.Log(debug, this, "Set Content Type To Standard");
            contentType = ContentType.Standard;
        }
    }
}
