/*
 * Keeps one description element per selected incident. SetupIncident clones the template for an
 * incident not yet listed. RemoveIncident destroys the first element matching an incident, and
 * ClearIncidents destroys them all. After each change, the element count is written to the shared
 * selected-amount reference and its text, then the added or removed event is raised. Elements are
 * matched by the incident they hold, so show and hide can target one incident or all. The maximum
 * amount is only exposed for reading.
 */
using UnityEngine;
using System.Collections.Generic;

using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using Explain;

namespace LANREVAN.GameModesOK.CustomPlay.UI
{
    public class UIMenuCustomPlayDescription : MonoBehaviourBase
    {
        #region Refrences
        [Space(order = -1), HeaderInfo("Used to setup, show and hide custom play description elements in a menu", order = 1),
            HeaderInfo("The SetupIncident method will spawn a description element according to the refrenced incident", order = 2),
            HeaderInfo("The RemoveIncident method will remove a description element according to the refrenced incident", order = 3),
            HeaderInfo("The OnShowElement and OnHideElement methods wil raise the onShow and onHide events in a decription element according tho the refrenced icident", order = 4),
            HeaderInfo("The OnShowElements and OnHideElements methods wil raise the onShow and onHide events in the elements", order = 5),
            HeaderInfo("The ClearIncidents method will destroy the description incident elements", order = 6),
            Header("UI Menu Custom Play Description", order = 7)]
        [SerializeField]
        private UIMenuCustomPlayDescriptionElement prefabDescriptionElement;
        [SerializeField]
        private IntReference selectedIncidentsAmount;
        [SerializeField]
        private StringReference selectedIncidentsAmountText;
        [SerializeField]
        private IntReference maximumIncidentsAmount;
        /// <summary>
        /// Logs each read and returns the shared value. Nothing in this class changes it.
        /// </summary>
        public int MaximumIncidentsAmount { get { DebugMessage.Log(debug, this, "Get Maximum Incidents Amount"); return maximumIncidentsAmount.value; } }

        /// <summary>
        /// Owned clones, in the order their incidents were added.
        /// </summary>
        List<UIMenuCustomPlayDescriptionElement> currentDescriptionElements = new List<UIMenuCustomPlayDescriptionElement>();

        [SubHeaderAttribute("Events", order = 1)]
        [Space(order = 0), SerializeField]
        private UnityEvent onAddedIncident;
        [SerializeField]
        private UnityEvent onRemovedIncident;
        #endregion

        #region Setup
        public void SetupIncident(IncidentVariable item)
        {
            DebugMessage.Log(debug, this, "Setup incident description element for " + item.value);

            // Duplicate check: an incident already listed only logs a warning, with no count
            // change or event.
            foreach (UIMenuCustomPlayDescriptionElement desc in currentDescriptionElements)
            {
                if(desc.incident == item.value)
                {
                    DebugMessage.LogWarning(debug, this, "Cant create description element, " + item.value + " allready has an element");
                    return;
                }
            }
            DebugMessage.Log(debug, this, "Create description element for " + item.value);

            // The clone copies the template's active state, so the template is activated for the
            // copy and hidden again afterwards.
            prefabDescriptionElement.gameObject.SetActive(true);
            UIMenuCustomPlayDescriptionElement element = Instantiate(prefabDescriptionElement, prefabDescriptionElement.transform.parent);
            currentDescriptionElements.Add(element);
            element.Setup(item);
            prefabDescriptionElement.gameObject.SetActive(false);

            // The count follows the list. With two listed incidents, adding a third sets 3 and the
            // text 3.
            selectedIncidentsAmount.value = currentDescriptionElements.Count;
            selectedIncidentsAmountText.value = selectedIncidentsAmount.value.ToString();

            onAddedIncident.OnInvoke(this);            
        }

        public void RemoveIncident(IncidentVariable item)
        {
            DebugMessage.Log(debug, this, "Remove incident description element for " + item.value);
            // Only the first match is handled. Returning straight after Remove matters, because
            // changing a List while a foreach walks it makes the next step throw.
            foreach (UIMenuCustomPlayDescriptionElement element in currentDescriptionElements)
            {
                if(element.incident == item.value)
                {
                    Destroy(element.gameObject);
                    currentDescriptionElements.Remove(element);

                    selectedIncidentsAmount.value = currentDescriptionElements.Count;
                    selectedIncidentsAmountText.value = selectedIncidentsAmount.value.ToString();

                    onRemovedIncident.OnInvoke(this);
                    return;
                }
            }
            // Reached only when no element holds the incident. No count update or event follows.
            DebugMessage.LogWarning(debug, this, "Remove " + item.value + " element failed, no such element exists");
        }

        public void ClearIncidents()
        {
            DebugMessage.Log(debug, this, "Clear incidents description elements");

            // Reverse walk so each RemoveAt keeps the remaining indexes valid.
            for (int i = currentDescriptionElements.Count; i > 0; i--)
            {
                Destroy(currentDescriptionElements[i - 1].gameObject);
                currentDescriptionElements.RemoveAt(i - 1);
            }

            // Always 0 here. The removed event is raised even when the list was already empty.
            selectedIncidentsAmount.value = currentDescriptionElements.Count;
            selectedIncidentsAmountText.value = selectedIncidentsAmount.value.ToString();

            onRemovedIncident.OnInvoke(this);
        }
        #endregion

        #region Show/Hide
        /// <summary>
        /// Targets the first element holding the incident; a miss only logs a warning. The
        /// incident's name is read for logging, so the variable must hold an incident.
        /// </summary>
        public void OnShowElement(IncidentVariable item)
        {
            DebugMessage.Log(debug, this, "OnShowElement for " + item.value.IncidentName);
            foreach (UIMenuCustomPlayDescriptionElement element in currentDescriptionElements)
            {
                if (element.incident == item.value)
                {
                    element.OnShow();
                    return;
                }
            }
            DebugMessage.LogWarning(debug, this, "no element found for " + item.value.IncidentName);

        }

        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");
            foreach (var element in currentDescriptionElements)
            {
                element.OnShow();
            }
        }

        /// <summary>
        /// Mirror of OnShowElement, calling OnHide on the first match instead.
        /// </summary>
        public void OnHideElement(IncidentVariable item)
        {
            DebugMessage.Log(debug, this, "OnHideElement for " + item.value.IncidentName);
            foreach (UIMenuCustomPlayDescriptionElement element in currentDescriptionElements)
            {
                if (element.incident == item.value)
                {
                    element.OnHide();
                    return;
                }
            }
            DebugMessage.LogWarning(debug, this, "no element found for " + item.value.IncidentName);

        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");
            foreach (var element in currentDescriptionElements)
            {
                element.OnHide();
            }
        }
        #endregion
    }
}
