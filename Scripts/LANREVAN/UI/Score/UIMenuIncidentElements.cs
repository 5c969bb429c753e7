/*
 * Creates one UIMenuIncidentElement per incident in a runtime set by cloning a template element,
 * then passes show and hide calls on to every clone. Setup appends to the element list and does
 * not clear it, so each call adds another full set of clones.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.Incidents;
using LANREVAN.Network;

namespace LANREVAN.UI.Score
{
    public class UIMenuIncidentElements : MonoBehaviourBase
    {
        [Header("UI Menu Score")]

        [SerializeField] private List<UIMenuIncidentElement> currentIndidentElements = new List<UIMenuIncidentElement>();
        [SerializeField] private IncidentRuntimeSet currentIncidentRuntimeSet = default;
        [SerializeField] private UIMenuIncidentElement prefabIncidentElement = default;

        public void Setup()
        {
            // The template is switched on while cloning so the clones start active, then switched
            // off again afterwards so only the clones stay visible.
            prefabIncidentElement.gameObject.SetActive(true);

            for (int i = 0; i < currentIncidentRuntimeSet.itemsCount; i++)
            {
                UIMenuIncidentElement elem = Instantiate(prefabIncidentElement, prefabIncidentElement.transform.parent);
                currentIndidentElements.Add(elem);
                // The loop position becomes the element's index, so the first incident gets index
                // 0 and index text "0".
                elem.Setup(currentIncidentRuntimeSet.GetItemAtIndex(i), i);
            }

            prefabIncidentElement.gameObject.SetActive(false);
        }

        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");

            foreach (UIMenuIncidentElement elem in currentIndidentElements)
            {
                elem.OnShow();
            }
        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");

            foreach (UIMenuIncidentElement elem in currentIndidentElements)
            {
                elem.OnHide();
            }
        }
    }
}
