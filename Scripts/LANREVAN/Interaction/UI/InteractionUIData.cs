/*
 * Asset holding the texts, images and target states that a UI shows for one interaction type. The
 * data is split into a move to a neutral state, a move to another state, and cannot-interact texts
 * for each direction. Each public property logs and then returns its serialized reference
 * unchanged. Each Get method logs and copies the reference's current value into a variable
 * supplied by the caller. The fields are private, so the title texts can be read only through Get
 * methods, and the cannot-interact texts and image only through properties.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/Interaction")]
    public class InteractionUIData : UIData
    {
        [Header("Interaction UI Data")]
        [SerializeField]
        private StringReference interactionName;
        /// <summary>
        /// GetInteractionUIDataByType matches entries by comparing this reference's value with its
        /// configured type.
        /// </summary>
        [SerializeField]
        private InteractionTypeReference interactionType;
        /// <summary>
        /// The order values make the Space decorator draw before the SubHeader in the Inspector.
        /// </summary>
        [Space(order = 0)]
        [SubHeader("To Neutral State", order = 1)]
        [SerializeField]
        private InteractionStateReference neutralInteractionState;
        [SerializeField]
        private StringReference toNeutralStateTitleText;
        [Tooltip("The text in front of the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference toNeutralStatePrefixText;
        [Tooltip("The text behind the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference toNeutralStateSuffixText;
        /// <summary>
        /// The neutral-state image is exposed both as the ToNeutralStateImage property and through
        /// GetToNeutralStateImage.
        /// </summary>
        [SerializeField]
        private SpriteReference toNeutralStateImage;
        [Space(order = 0)]
        [SubHeader("To Other State", order = 1)]
        [SerializeField]
        private InteractionStateReference otherInteractionState;
        [SerializeField]
        private StringReference toOtherStateTitleText;
        [Tooltip("The text in front of the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference toOtherStatePrefixText;
        [Tooltip("The text behind the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference toOtherStateSuffixText;
        [SerializeField]
        private SpriteReference toOtherStateImage;
        /// <summary>
        /// The cannot-interact texts are split by direction, neutral and other, but both directions
        /// share the single cantInteractImage.
        /// </summary>
        [Space(order = 0)]
        [SubHeader("Cant Interact", order = 1)]
        [Tooltip("The text in front of the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference cantInteractToNeutralPrefixText;
        [Tooltip("The text behind the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference cantInteractToNeutralSuffixText;
        [Space]
        [Tooltip("The text in front of the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference cantInteractToOtherPrefixText;
        [Tooltip("The text behind the interactionobjectname in the feedback")]
        [SerializeField]
        private StringReference cantInteractToOtherSuffixText;
        [Space]
        [SerializeField]
        private SpriteReference cantInteractImage;

        /// <summary>
        /// Each property below returns the reference object rather than its value, so callers read
        /// .value themselves, and the log call runs on every access.
        /// </summary>
        public InteractionTypeReference InteractionType
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Interaction Type");
                return interactionType;
            }
        }

        /// <summary>
        /// NeutralInteractionState and OtherInteractionState expose the same references that
        /// GetNeutralState and GetOtherState copy values from.
        /// </summary>
        public InteractionStateReference NeutralInteractionState
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Neutral Interaction State");
                return neutralInteractionState;
            }
        }

        /// <summary>
        /// The prefix and suffix are meant to sit around the object name in feedback text, but this
        /// class never joins them, so the caller builds the final string.
        /// </summary>
        public StringReference ToNeutralStatePrefixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toNeutralStatePrefixText");
                return toNeutralStatePrefixText;
            }
        }

        public StringReference ToNeutralStateSuffixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toNeutralStateSuffixText");
                return toNeutralStateSuffixText;
            }
        }

        public SpriteReference ToNeutralStateImage
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toNeutralStateImage");
                return toNeutralStateImage;
            }
        }

        public InteractionStateReference OtherInteractionState
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Other Interaction State");
                return otherInteractionState;
            }
        }

        public StringReference ToOtherStatePrefixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toOtherStatePrefixText");
                return toOtherStatePrefixText;
            }
        }

        public StringReference ToOtherStateSuffixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toOtherStateSuffixText");
                return toOtherStateSuffixText;
            }
        }

        public SpriteReference ToOtherStateImage
        {
            get
            {
                DebugMessage.Log(debug, this, "Get toOtherStateImage");
                return toOtherStateImage;
            }
        }

        /// <summary>
        /// Neutral and other pairs of cannot-interact prefix and suffix are both exposed, and this
        /// class does not choose between them; the caller picks the pair for the direction that was
        /// attempted.
        /// </summary>
        public StringReference CantInteractToNeutralPrefixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get cantInteractToNeutralStatePrefixText");
                return cantInteractToNeutralPrefixText;
            }
        }

        public StringReference CantInteractToNeutralSuffixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get cantInteractToNeutralSuffixText");
                return cantInteractToNeutralSuffixText;
            }
        }

        public StringReference CantInteractToOtherPrefixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get cantInteractToOtherStatePrefixText");
                return cantInteractToOtherPrefixText;
            }
        }

        public StringReference CantInteractToOtherSuffixText
        {
            get
            {
                DebugMessage.Log(debug, this, "Get cantInteractToOtherStateSuffixText");
                return cantInteractToOtherSuffixText;
            }
        }

        /// <summary>
        /// The cannot-interact image is exposed only here, and no Get method copies it into a
        /// variable.
        /// </summary>
        public SpriteReference CantInteractImage
        {
            get
            {
                DebugMessage.Log(debug, this, "Get canInteractImage");
                return cantInteractImage;
            }
        }

        /// <summary>
        /// Reads the state value once, at call time; target must be non-null or the assignment
        /// throws.
        /// </summary>
        public void GetNeutralState(InteractionStateVariable target)
        {
            DebugMessage.Log(debug, this, "Get Neutral Interaction State in " + target);
            target.value = this.neutralInteractionState.value;
        }

        public void GetToNeutralStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Image in " + target);
            target.value = toNeutralStateImage.value;
        }

        /// <summary>
        /// The title text has no public property, so this method is the only way to read it from
        /// outside the class.
        /// </summary>
        public void GetToNeutralStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Title Text in " + target);
            target.value = this.toNeutralStateTitleText.value;
        }

        /// <summary>
        /// Reads through the ToNeutralStatePrefixText property, so that property's log line is
        /// written as well as this one, while the suffix getter reads the field directly.
        /// </summary>
        public void GetToNeutralStatePrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Prefix Text in " + target);
            target.value = this.ToNeutralStatePrefixText.value;
        }

        public void GetToNeutralStateSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Suffix Text in " + target);
            target.value = this.toNeutralStateSuffixText.value;
        }

        /// <summary>
        /// Mirrors GetNeutralState for the other state, and the Get methods that follow repeat the
        /// neutral group's pattern for the other-state fields.
        /// </summary>
        public void GetOtherState(InteractionStateVariable target)
        {
            DebugMessage.Log(debug, this, "Get Other Interaction State in " + target);
            target.value = this.otherInteractionState.value;
        }

        public void GetToOtherStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Image in " + target);
            target.value = toOtherStateImage.value;
        }

        public void GetToOtherStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Title Text in " + target);
            target.value = this.toOtherStateTitleText.value;
        }

        /// <summary>
        /// Like its neutral counterpart, this reads through the property and so writes two log
        /// lines.
        /// </summary>
        public void GetToOtherStatePrefixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Prefix Text in " + target);
            target.value = this.ToOtherStatePrefixText.value;
        }

        public void GetToOtherStateSuffixText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Suffix Text in " + target);
            target.value = this.toOtherStateSuffixText.value;
        }
    }
}
