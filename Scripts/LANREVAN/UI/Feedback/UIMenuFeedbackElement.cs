/*
 * Represents one feedback message created by UIMenuFeedback. OnSetup stores the given text in the
 * feedbackText reference and in localFeedbackText, then raises onSetup. OnShow, OnHide and
 * OnRetrigger only log and raise their matching events, and OnDestroySelf destroys the element's
 * GameObject.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.UI.Feedback
{
    public class UIMenuFeedbackElement : MonoBehaviourBase
    {
        [Header("UI Menu Feedback Element", order = 0)]
        [HeaderInfo("OnSetup is raised from a UIMenuFeedback component, its given the feedback text on setup and then raises the onSetup event", order = 1)]             
        [HeaderInfo("Public methods: OnShow and OnHide to raise the events. OnDestroySelf to destroy this gameobject", order = 2)]             

        [Space(order = 3), SubHeader("Refrences SET", order = 4)]
        [Tooltip("Feedback text is set from the component instantiating the uimenufeedbackelement")]
        [SerializeField] internal StringReference feedbackText = default;
        /// <summary>
        /// Per-element copy of the text that UIMenuFeedback compares against to find duplicates,
        /// since the feedbackText reference can be overwritten by later writes.
        /// </summary>
        [SerializeField, ReadOnly] internal string localFeedbackText = default;

        [Space(order = 0), SubHeader("Events", order = 1)]
        [SerializeField] private UnityEvent onSetup = default;
        [SerializeField] private UnityEvent onShow = default;
        [SerializeField] private UnityEvent onHide = default;
        [SerializeField] private UnityEvent onRetrigger = default;

        #region CallBacks
        internal void OnSetup(string text)
        { 
            DebugMessage.Log(debug, this, "On Setup with text input: " + text);
            // The text is stored before onSetup is raised so its listeners can read it.
            this.feedbackText.value = text;
            localFeedbackText = text;
            onSetup.OnInvoke(this);
        }

        public void OnShow()
        { 
            DebugMessage.Log(debug, this, "On Show");
            onShow.OnInvoke(this);
        }

        public void OnHide()
        { 
            DebugMessage.Log(debug, this, "On Hide");
            onHide.OnInvoke(this);
        }

        /// <summary>
        /// Called by UIMenuFeedback instead of creating a second element for the same text.
        /// </summary>
        internal void OnRetrigger()
        {
            DebugMessage.Log(debug, this, "On Retrigger");
            onRetrigger.OnInvoke(this);
        }

        public void OnDestroySelf()
        { 
            DebugMessage.Log(debug, this, "On Destroy");
            // Destroying does not remove this element from UIMenuFeedback's tracking list; that
            // takes a separate RemoveFeedbackElement call.
            Destroy(gameObject);
        }
        #endregion
    }
}
