/*
 * Builds goal entries for a goal runtime set by cloning a template element, and removes them
 * again. Setup makes one clone per goal, names it after the goal's title, sets it up with the goal
 * and its position, and then raises onSetup. Clear destroys every clone, empties the list and
 * raises onClear. OnShowElements and OnHideElements call the same method on every listed clone.
 * Setup does not clear first, so calling Clear before a new Setup keeps earlier clones from piling
 * up.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.Incidents;
using UnityEngine.UI;

namespace LANREVAN.UI
{
    public class UIMenuGoalElements : MonoBehaviourBase
    {
        [Space(order = -1)]
        [SubHeader("PUBLIC METHODS", order = 0)]
        [HeaderInfo("Setup: used to spawn goal elements according to the refrenced runtimeset", order = 1)]
        [HeaderInfo("Clear: used to destroy the current elements and clear the current elements list", order = 2)]
        [HeaderInfo("OnShowElements: used to raise the on show event in all the current elements", order = 3)]
        [HeaderInfo("OnHideElements: used to raise the on hide event in all the current elements", order = 4)]
        [Header("UI Menu Goal Elements", order = 10)]

        [SerializeField] private UIMenuGoalElement prefabElement = default;
        
        [Space(order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] private UnityEvent onSetup = default;
        [SerializeField] private UnityEvent onClear = default;

        /// <summary>
        /// Holds only the clones; the template is never added, so Clear never destroys it.
        /// </summary>
        [SerializeField] private List<UIMenuGoalElement> currentElements = new List<UIMenuGoalElement>();

        public void Setup(IncidentGoalRuntimeSet set)
        {
            DebugMessage.Log(debug, this, "Setup");
            // Activated so the clones start active; it is deactivated again after the loop.
            prefabElement.gameObject.SetActive(true);

            for (int i = 0; i < set.itemsCount; i++)
            {
                UIMenuGoalElement elem = Instantiate(prefabElement, prefabElement.transform.parent);
                // The GameObject name carries the goal's title, for example "GoalElement: "
                // followed by that title.
                elem.name = "GoalElement: " + set.GetItemAtIndex(i).Title.value;
                currentElements.Add(elem);
                elem.Setup(set.GetItemAtIndex(i), i);
            }

            // Hides the template once all clones exist, leaving only the clones visible.
            prefabElement.gameObject.SetActive(false);

            onSetup.OnInvoke(this);
        }

        public void Clear()
        { 
            DebugMessage.Log(debug, this, "Clear");

            foreach (UIMenuGoalElement elem in currentElements)
            {
                // Each destroy has its own try, so a failure on one element is logged and the loop
                // goes on to the rest.
                try
                {
                    Destroy(elem.gameObject);
                }
                catch
                {
                    // Logged with true rather than the debug flag, so this error always reaches
                    // the log.
                    DebugMessage.LogError(true, this, "cant destroy element " + elem);
                }
            }
            
            // The list is emptied after the loop, because removing items inside the foreach would
            // break the enumeration.
            currentElements.Clear();

            onClear.OnInvoke(this);
        }

        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");

            foreach (UIMenuGoalElement elem in currentElements)
            {
                elem.OnShow();
            }
        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");

            foreach (UIMenuGoalElement elem in currentElements)
            {
                elem.OnHide();
            }
        }
    }
}
