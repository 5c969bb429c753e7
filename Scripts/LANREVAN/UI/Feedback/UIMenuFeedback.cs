/*
 * Shows feedback messages as UI elements cloned from a template element. OnSetupFeedback fills the
 * feedbackText reference through the overridable GetFeedback, stops if the result is null, and
 * otherwise raises onSetupFeedback. OnSetupFeedbackElement then reads that same feedbackText
 * value: if a tracked element already shows the same text it is retriggered, otherwise a new clone
 * is created, tracked and set up with the text. RemoveFeedbackElement drops an element from
 * tracking so its text no longer counts as already displayed.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using System.Collections.Generic;

namespace LANREVAN.UI.Feedback
{
    public class UIMenuFeedback : MonoBehaviourBase
    {
        [Header("UI Menu Feedback", order = 0)]
        [HeaderInfo("OnSetupFeedback: Used to get the feedback text string and store it in feedbackText", order = 1)]             
        [HeaderInfo("OnSetupFeedbackElement: Used to instantiate a feedback element and run its setup providing the feedbackText", order = 2)]             
        
        [Space(order = 3), SubHeader("Refrences GET", order = 4)]
        [SerializeField] internal UIMenuFeedbackElement feedbackElementPrefab = default;

        [Space(order = 0), SubHeader("Refrences SET", order = 1)]
        [SerializeField, ReadOnly] private UIMenuFeedbackElement currentFeedbackElement = default;
        /// <summary>
        /// Written by OnSetupFeedback and read by OnSetupFeedbackElement, both to match existing
        /// elements and as the text passed to a new one.
        /// </summary>
        [SerializeField] private StringReference feedbackText = default;

        [Space(order = 0), SubHeader("Events", order = 1)]
        [Tooltip("On Setup event raised before the feedback element is setup")]
        [SerializeField] private UnityEvent onSetupFeedback = default;

        /// <summary>
        /// Tracked elements used to detect duplicate messages; entries leave it only through
        /// RemoveFeedbackElement.
        /// </summary>
        private List<UIMenuFeedbackElement> feedbackMessages = new List<UIMenuFeedbackElement>();

        #region Public

        public void SetFeedbackElementPrefab(UIMenuFeedbackElement target)
        {
            DebugMessage.Log(debug, this, "Set feedback element prefab to " + target.gameObject);

            feedbackElementPrefab = target;
        }

        public void OnSetupFeedback()
        {
            DebugMessage.Log(debug, this, "On Setup Feedback");
            // With the base GetFeedback this writes back the value already held, so it only
            // changes something when a subclass overrides GetFeedback.
            feedbackText.value = GetFeedback();

            // Only null aborts; an empty string still raises onSetupFeedback.
            if (feedbackText.value == null)
            {
                DebugMessage.LogWarning(debug, this, "No feedback found, aborting feedback setup");
                return;
            }

            onSetupFeedback.OnInvoke(this);
        }

        public void OnSetupFeedbackElement()
        { 
            DebugMessage.Log(debug, this, "On Setup Feedback Element");

            // Matching is by exact string equality against each element's localFeedbackText; the
            // first match is retriggered and no new element is created.
            foreach (UIMenuFeedbackElement feedbackElement in feedbackMessages)
            {
                if(feedbackElement.localFeedbackText == this.feedbackText.value)
                {
                    DebugMessage.Log(debug, this, "Message allready displayed, retriggering");
                    feedbackElement.OnRetrigger();
                    return;
                }
            }

            // The clone is parented under the same transform as the template, so it lands in the
            // same layout.
            currentFeedbackElement = Instantiate(feedbackElementPrefab, feedbackElementPrefab.transform.parent);

            // Moving it to first sibling puts the newest message first in the parent's order.
            currentFeedbackElement.transform.SetAsFirstSibling();
            // The clone takes the template's active state, so it is switched on explicitly here.
            currentFeedbackElement.gameObject.SetActive(true);

            feedbackMessages.Add(currentFeedbackElement);

            // Setup runs after the element is tracked, so listeners of its onSetup event see it
            // already in the list.
            currentFeedbackElement.OnSetup(feedbackText.value);
        }

        public void RemoveFeedbackElement(UIMenuFeedbackElement target)
        {
            DebugMessage.Log(debug, this, "Remove feedback element");

            // An untracked target is only logged; nothing else happens.
            if (feedbackMessages.Contains(target))
            {
                feedbackMessages.Remove(target);
            }
            else DebugMessage.Log(debug, this, "Can remove feedback with message: " + target.localFeedbackText + ". It was not found in de the messages list");
        }

        /// <summary>
        /// Override point for supplying the message text; the base version returns the current
        /// feedbackText value unchanged.
        /// </summary>
        public virtual string GetFeedback()
        { 
            return feedbackText.value;
        }

        #endregion
    }
}
