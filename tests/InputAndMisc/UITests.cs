/*
 * Checks the LANREVAN UI extension widgets and the older bridge components by pushing values in
 * from variable assets and reading them back, either from the widget's own properties or into
 * another variable. Each test builds its scene objects with the Scene helpers Add and Asset,
 * drives the widget through its Set and Get methods, and asserts on the result. Event counters
 * from Count are created before anything changes, so every raise is counted. The video test
 * advances engine time with EngineHost.RunFor so the clip can reach its end.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.UI;
using LANREVAN.UI;
using LANREVAN.UI.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static Tests.InputAndMisc.Inspector;

namespace Tests.InputAndMisc
{
    public class UITests : Scene
    {
        /// <summary>
        /// Makes a variable asset of type V and seeds its value. The constraint ties V to its own
        /// value type T, which lets Text, Float, Bool and Colour below each be a one-line wrapper.
        /// </summary>
        static V Variable<V, T>(T value) where V : Variable<T, V>
        {
            var variable = Asset<V>();
            variable.value = value;
            return variable;
        }

        static StringVariable Text(string value) => Variable<StringVariable, string>(value);
        static FloatVariable Float(float value) => Variable<FloatVariable, float>(value);
        static BoolVariable Bool(bool value) => Variable<BoolVariable, bool>(value);
        static ColorVariable Colour(Color value) => Variable<ColorVariable, Color>(value);

        [Fact]
        public void ExtendedWidgetsMoveValuesBetweenThemselvesAndVariables()
        {
            // read is reused as the output variable, first for the label and later for the input
            // field.
            var read = Text("");
            var label = Add<TextExtended>("label");
            // The source holds a backslash followed by n, while the assertion expects a real
            // newline, so the widget turns that two-character escape into a line break.
            label.SetText(Text("Hi\\nthere"));
            // AddText appends " you" to the existing text rather than replacing it.
            label.AddText(" you");
            label.GetText(read);
            Assert.Equal("Hi\nthere you", read.value);
            label.SetColor(Colour(Color.red));
            var colour = Colour(Color.white);
            label.GetColor(colour);
            Assert.Equal(Color.red, colour.value);
            label.ClearText();
            Assert.Equal("", label.text);

            var image = Add<ImageExtended>("image");
            var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            image.SetSprite(Variable<SpriteVariable, Sprite>(sprite));
            image.SetColor(Colour(Color.green));
            // Image.fillAmount is clamped to the 0..1 range, so the 1.5 written here reads back as
            // 1.
            image.SetFillAmount(Float(1.5f));
            Assert.Equal((sprite, Color.green, 1f), (image.sprite, image.color, image.fillAmount));

            var slider = Add<SliderExtended>("slider");
            // Trace: with max 10 the value 8 is kept; lowering max to 5 pulls the value down to 5;
            // raising min to 6 lifts it to 6, which GetSliderValue then reads.
            slider.SetSliderMaxValue(10f);
            slider.SetSliderValue(Float(8f));
            slider.SetSliderMaxValue(Float(5f));
            slider.SetSliderMinValue(6f);
            var sliderValue = Float(0f);
            slider.GetSliderValue(sliderValue);
            Assert.Equal(6f, sliderValue.value);

            // Selecting and activating the field goes through EventSystem.current, so an
            // EventSystem must exist before the field is used.
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var field = Add<InputFieldExtended>("field");
            field.SetText(Text("secret"));
            field.SetContentTypeToPassword();
            field.GetText(read);
            // The password content type only changes how the text is shown; GetText still returns
            // the plain "secret".
            Assert.Equal(("secret", InputField.ContentType.Password), (read.value, field.contentType));
            field.SetContentTypeToStandard();
            // Wrapping the field in a variable asset lets the select, activate and caret calls be
            // made through the variable.
            var fieldVariable = Variable<InputFieldVariable, InputFieldExtended>(field);
            fieldVariable.SelectInputField();
            fieldVariable.ActivateInputField();
            fieldVariable.MoveCaretToTextEnd();
            Assert.True(field.isFocused);
            var endEdits = new List<string>();
            // The listener is added after activation, so only the end-edit raised by
            // DeactivateInputField is recorded.
            field.onEndEdit.AddListener(endEdits.Add);
            fieldVariable.DeactivateInputField();
            fieldVariable.SetInteractable(false);
            Assert.Same(field.gameObject, EventSystem.current.currentSelectedGameObject);
            // The caret sits at 6, the length of "secret", because of MoveCaretToTextEnd. The
            // field is still the selected object after deactivation.
            Assert.Equal((6, false, InputField.ContentType.Standard), (field.caretPosition, field.interactable, field.contentType));
            Assert.Equal(new[] { "secret" }, endEdits);
        }

        [Fact]
        public void ToggleExtendedRaisesOnOrOffOnRealChanges()
        {
            var toggle = Add<ToggleExtended>("toggle");
            // Get reads the widget's onToggleIsOn and onToggleIsOff UnityEvents by field name, and
            // Count wraps each in a counter.
            var on = Count(Get<UnityEvent>(toggle, "onToggleIsOn"));
            var off = Count(Get<UnityEvent>(toggle, "onToggleIsOff"));
            var read = Bool(false);

            toggle.SetIsOn(Bool(true));
            // The second SetIsOn(true) changes nothing, so the on counter stays at 1.
            toggle.SetIsOn(Bool(true));
            toggle.GetIsOn(read);
            Assert.True(read.value);
            // Setting isOn directly also raises the off event, so the events follow the toggle's
            // value and not SetIsOn alone.
            toggle.isOn = false;
            toggle.SetInteractable(Bool(false));
            // read is overwritten with the interactable flag, which is why the later false check
            // is about interactable and not isOn.
            toggle.GetInteractable(read);

            Assert.Equal((1, 1), (on(), off()));
            Assert.False(read.value);
        }

        [Fact]
        public void DeprecatedBridgesCopyBetweenWidgetsAndVariables()
        {
            // All the widgets share one GameObject. The Get bridges added later get no target and
            // still read these widgets, which relies on them sitting on the same object.
            var go = new GameObject("widgets");
            var text = go.AddComponent<Text>();
            var image = go.AddComponent<Image>();
            var slider = go.AddComponent<Slider>();
            var field = go.AddComponent<InputField>();
            var toggle = go.AddComponent<Toggle>();
            var canvas = go.AddComponent<Canvas>();
            var camera = new GameObject("camera").AddComponent<Camera>();

            // Each Set bridge receives its widget through target in the setup callback and then
            // pushes one variable value into it.
            Add<SetTextAsVariable>(go, b => b.target = text).SetText(Text("Hello"));
            Add<SetTextColorAsVariable>(go, b => b.target = text).SetColor(Colour(Color.blue));
            Add<SetImageColorAsVariable>(go, b => b.target = image).SetColor(Colour(Color.red));
            var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            Add<SetImageSpriteAsVariable>(go, b => b.target = image).SetSprite(Variable<SpriteVariable, Sprite>(sprite));
            Add<SetImageFillAmountAsVariable>(go, b => b.target = image).SetFillAmount(Float(0.25f));
            // The slider starts at value 0. Max 4 keeps it at 0, then min 2 lifts it to 2, which
            // sliderOut shows at the end.
            var sliderBounds = Add<SetSliderAsVariable>(go, b => b.target = slider);
            sliderBounds.SetSliderMaxValue(Float(4f));
            sliderBounds.SetSliderMinValue(2f);
            Add<SetInputFieldAsVariable>(go, b => b.target = field).SetText(Text("typed"));
            Add<SetToggleAsVariable>(go, b => b.target = toggle).SetIsOnAsVariable(Bool(true));
            Add<SetCanvas>(go, b => b.target = canvas).SetWorldCamera(Variable<CameraVariable, Camera>(camera));
            // A SetCanvas with no target assigned logs "Target not assigned", which Logged looks
            // for.
            Add<SetCanvas>("no canvas");
            Assert.True(Logged("Target not assigned"));

            var textOut = Text("");
            go.AddComponent<GetTextAsVariable>().GetTextValue(textOut);
            Assert.Equal("Hello", textOut.value);
            go.AddComponent<GetInputFieldTextAsVariable>().GetInputFieldTextValue(textOut);
            Assert.Equal("typed", textOut.value);
            var sliderOut = Float(0f);
            go.AddComponent<GetSliderAsVariable>().GetSliderValue(sliderOut);
            var isOn = Bool(false);
            go.AddComponent<GetToggleAsVariable>().GetIsOnAsVariable(isOn);

            Assert.Equal((Color.blue, Color.red, sprite, 0.25f), (text.color, image.color, image.sprite, image.fillAmount));
            Assert.Equal((2f, true, camera), (sliderOut.value, isOn.value, canvas.worldCamera));
        }

        [Fact]
        public void ToggleIsOnIsOffAndToggleStateConditionFollowTheToggle()
        {
            var toggle = Add<Toggle>("toggle");
            // ToggleIsOnIsOff sits beside a plain Toggle and raises its own events when that
            // toggle changes.
            var bridge = toggle.gameObject.AddComponent<ToggleIsOnIsOff>();
            var on = Count(Get<UnityEvent>(bridge, "onToggleIsOn"));
            var off = Count(Get<UnityEvent>(bridge, "onToggleIsOff"));
            var condition = Asset<ToggleStateCondition>();
            Set(condition, "refrence", toggle);
            // Constant sets checkIsOnState to true, so the condition is met only while the toggle
            // is on.
            Constant(condition, "checkIsOnState", true);

            Assert.False(condition.IsMet());
            toggle.isOn = true;
            Assert.True(condition.IsMet());
            toggle.isOn = false;

            // One on raise from the switch to true, and one off raise from the switch back to
            // false.
            Assert.Equal((1, 1), (on(), off()));
        }

        [Fact]
        public void SelectablesNavigationWrapsThroughItsList()
        {
            var system = new GameObject("EventSystem").AddComponent<EventSystem>();
            var buttons = new List<Selectable>();
            for (int i = 0; i < 3; i++)
                buttons.Add(Add<Button>("button " + i, b => b.navigation = new Navigation { mode = Navigation.Mode.None }));
            // The private selectables list is filled through Get in the setup callback.
            var navigation = Add<UISelectablesNavigation>("navigation", n => Get<List<Selectable>>(n, "selectables").AddRange(buttons));
            navigation.SetEventSystem(system);

            // With nothing selected, SelectNext leaves the selection empty.
            navigation.SelectNext();
            Assert.Null(system.currentSelectedGameObject);
            system.SetSelectedGameObject(buttons[0].gameObject);
            // Trace: from index 0, SelectPrevious wraps to the last button, index 2.
            navigation.SelectPrevious();
            Assert.Same(buttons[2].gameObject, system.currentSelectedGameObject);
            // From index 2, SelectNext wraps to 0 and then moves to 1. currentSelectedIndex
            // follows along.
            navigation.SelectNext();
            navigation.SelectNext();
            Assert.Same(buttons[1].gameObject, system.currentSelectedGameObject);
            Assert.Equal(1, Get<int>(navigation, "currentSelectedIndex"));

            // When the selected object is not in the list, SelectNext leaves the selection where
            // it is.
            system.SetSelectedGameObject(new GameObject("elsewhere").AddComponent<Button>().gameObject);
            navigation.SelectNext();
            Assert.Equal("elsewhere", system.currentSelectedGameObject.name);
        }

        [Fact]
        public void VideoPlayerCallbacksRaiseOnPlayAndOnEnd()
        {
            var go = new GameObject("video");
            // The callbacks component is added while the object is inactive, so the counters are
            // attached before activation runs its setup.
            go.SetActive(false);
            // ScriptType finds the component type by its full name.
            var callbacks = go.AddComponent(ScriptType("LANREVAN.UI.Extensions.VideoPlayerCallbacks"));
            var played = Count(Get<UnityEvent>(callbacks, "onPlayVideo"));
            var ended = Count(Get<UnityEvent>(callbacks, "onVideoReachedEnd"));
            go.SetActive(true);
            // The test never adds a VideoPlayer itself; one is present after the callbacks
            // component has been added.
            var player = go.GetComponent<VideoPlayer>();
            player.clip = new VideoClip("intro", 1.0);

            player.Play();
            Assert.Equal((1, 0), (played(), ended()));
            // 1.1 seconds runs past the one-second clip, so onVideoReachedEnd is raised once.
            EngineHost.RunFor(1.1f);

            Assert.Equal((1, 1), (played(), ended()));
        }
    }
}
