// Stand-in for the Unity engine (not Unity itself): the uGUI components as data with their events.
// Nothing is drawn. Toggle.isOn raises onValueChanged on a real change; Image.fillAmount
// and Slider.value are clamped.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        string textField = "";
        public virtual string text { get => textField; set => textField = value ?? ""; }
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };

        public virtual void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

    }

    public class Slider : Selectable
    {
        float current, min, max = 1f;
        /// <summary>A new bound clamps the current value at once.</summary>
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        string textField = "";
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public bool isFocused { get; private set; }
        public ContentType contentType { get; set; }
        public int caretPosition { get; set; }

        public string text
        {
            get => textField;
            set => textField = value ?? "";
        }

        /// <summary>
        /// Focus is set at once here; Unity's InputField only marks itself for activation and
        /// becomes focused on its next update.
        /// </summary>
        public void ActivateInputField() => isFocused = true;
        /// <summary>
        /// The shift argument is ignored; in Unity a true shift keeps the selection anchor, so the
        /// text up to the end becomes selected.
        /// </summary>
        public void MoveTextEnd(bool shift) => caretPosition = textField.Length;

        public void DeactivateInputField()
        {
            if (!isFocused) return;
            isFocused = false;
            onEndEdit.Invoke(textField);
        }
    }
}
