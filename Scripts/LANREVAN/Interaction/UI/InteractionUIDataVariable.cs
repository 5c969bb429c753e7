/*
 * Wraps an InteractionUIData value in a ScriptableObject variable asset and offers one method per
 * UI element, each copying a state, sprite or text from the wrapped data into a target variable
 * the caller supplies. Most methods forward to a getter of the same name on the data, which fills
 * the target itself. The neutral prefix and the four "cant" texts instead read the data's own
 * variable fields and copy their value. Every getter sits in a try/catch: a missing value or field
 * is logged as a warning and the target gets a fallback, so the exception never reaches the
 * caller. SetValueAsVariable replaces the wrapped data with the data held by an
 * ObjectInteractionUIDataVariable.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.Interaction;

namespace LANREVAN.Interaction.UI
{
    /// <summary>
    /// The menu path lets an instance of this variable be created as an asset from the Unity
    /// editor's Create menu.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/Variables/InteractionUIDataVariable")]
    public class InteractionUIDataVariable : Variable<InteractionUIData, InteractionUIDataVariable>
    {
        /// <summary>
        /// Writes the neutral interaction state into target. If the wrapped value is null or its
        /// getter throws, target is set to null, so it does not keep a state from an earlier call.
        /// </summary>
        public void GetNeutralState(InteractionStateVariable target)
        {
            DebugMessage.Log(debug, this, "Get Neutral Interaction State in " + target);
            try
            {
                value.GetNeutralState(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to neutral state");
                target.value = null;
            }
        }
        /// <summary>
        /// Same pattern as GetNeutralState, but for the sprite of the move to the neutral state;
        /// the fallback is a null sprite.
        /// </summary>
        public void GetToNeutralStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Image in " + target);
            try
            {
                value.GetToNeutralStateImage(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to neutral state image");
                target.value = null;
            }
        }
        /// <summary>
        /// Text getters fall back to a readable error message rather than null, so a failure here
        /// never leaves the target string null.
        /// </summary>
        public void GetToNeutralStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Title Text in " + target);
            try
            {
                value.GetToNeutralStateTitleText(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to neutral state title text");
                target.value = "Can't get to neutral state title text";
            }
        }
        public void GetToNeutralStatePrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Prefix Text in " + target);
            try
            {
                // Unlike the neighbouring getters, this reads the ToNeutralStatePrefixText field
                // directly; a null data value or a null field throws here and lands in the catch.
                target.value = value.ToNeutralStatePrefixText.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to neutral state prefix text");
                target.value = "Can't get to neutral state prefix text";
            }
        }
        public void GetToNeutralStateSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Suffix Text in " + target);
            try
            {
                value.GetToNeutralStateSuffixText(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to neutral state suffix text");
                target.value = "Can't get to neutral state suffix text";
            }
        }
        /// <summary>
        /// Prefix used when moving to the neutral state is not allowed; it uses the same direct
        /// field read and message fallback as the neutral prefix.
        /// </summary>
        public void GetCantToNeutralPrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Cant To Neutral State Prefix Text in " + target);
            try
            {
                target.value = value.CantInteractToNeutralPrefixText.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get cant to neutral state preffix text");
                target.value = "Can't get cant to neutral state prefix text";
            }
        }
        /// <summary>
        /// Suffix counterpart of GetCantToNeutralPrefixText, with the same direct field read.
        /// </summary>
        public void GetCantToNeutralSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Cant To Neutral Suffix Text in " + target);
            try
            {
                target.value = value.CantInteractToNeutralSuffixText.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get cant to neutral state suffix text");
                target.value = "Can't get cant to neutral state suffix text";
            }
        }

        /// <summary>
        /// Start of the mirror of the neutral group for the other state: each method forwards to
        /// the data's "other" getter, with the same null and message fallbacks.
        /// </summary>
        public void GetOtherState(InteractionStateVariable target)
        {
            DebugMessage.Log(debug, this, "Get Other Interaction State in " + target);
            try
            {
                value.GetOtherState(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to other state");
                target.value = null;
            }
        }
        public void GetToOtherStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Image in " + target);
            try
            {
                value.GetToOtherStateImage(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to other state image");
                target.value = null;
            }
        }
        public void GetToOtherStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Title Text in " + target);
            try
            {
                value.GetToOtherStateTitleText(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to other state title text");
                target.value = "Can't get to other state title text";
            }
        }
        /// <summary>
        /// Unlike the neutral prefix, the other-state prefix is fetched through a getter on the
        /// data rather than by reading the field directly.
        /// </summary>
        public void GetToOtherStatePrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Prefix Text in " + target);
            try
            {
                value.GetToOtherStatePrefixText(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to other state prefix text");
                target.value = "Can't get to other state prefix text";
            }
        }
        public void GetToOtherStateSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Suffix Text in " + target);
            try
            {
                value.GetToOtherStateSuffixText(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get to other state suffix text");
                target.value = "Can't get to other state suffix text";
            }
        }
        /// <summary>
        /// Same direct field read as the neutral "cant" texts, applied to the other state's prefix;
        /// the suffix below follows the same pattern.
        /// </summary>
        public void GetCantToOtherPrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Cant To Other State Prefix Text in " + target);
            try
            {
                target.value = value.CantInteractToOtherPrefixText.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get cant to other state preffix text");
                target.value = "Can't get cant to other state prefix text";
            }
        }
        public void GetCantToOtherSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Cant To Other Suffix Text in " + target);
            try
            {
                target.value = value.CantInteractToOtherSuffixText.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get cant to other state suffix text");
                target.value = "Can't get cant to other state suffix text";
            }
        }

        /// <summary>
        /// Replaces the wrapped data with the value held by an ObjectInteractionUIDataVariable,
        /// cast to InteractionUIData.
        /// </summary>
        public void SetValueAsVariable(ObjectInteractionUIDataVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Set value as variable " + target);
                // If the cast throws, SetValue is never reached and the current value is kept.
                SetValue((InteractionUIData)target.value);
            }
            catch
            {
                // Passes true rather than the asset's debug flag, unlike every other log call in
                // this class.
                DebugMessage.LogError(true, this, "Wrong type");
            }
        }
    }
}
