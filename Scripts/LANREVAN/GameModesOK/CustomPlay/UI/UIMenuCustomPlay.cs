/*
 * Builds the custom play menu from the incident runtime set of the referenced custom play game
 * mode. Setup clones the element template once per item, passing each incident and its index, and
 * raises one event when the new set is in place. It also copies the shared maximum incident amount
 * into a field and into its text form. A later Setup returns early when the stored set yields the
 * same items as the game mode's; otherwise it destroys the old clones first. OnShowElements and
 * OnHideElements forward to every clone.
 */
using System.Collections.Generic;
using UnityEngine;

using Explain;
using LANREVAN.UI;
using LANREVAN.Incidents;
using LANREVAN.GameModes;
using LANREVAN.GameModes.CustomPlay;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModesOK.CustomPlay.UI 
{
    public class UIMenuCustomPlay : MonoBehaviourBase
    {
        #region Refrences
        [Space(order = -1), HeaderInfo("Used to setup, show and hide custom play elements in a menu", order = 0), HeaderInfo("The Setup mthods will spawn custom play elements according to the currentcustomplaygamemode incidents", order = 1),
            HeaderInfo("The OnShowElements and OnHideElements will raise the onShow and onHide events in the current customplay elements", order = 2), Header("UI Menu Setup Custom Play", order = 5)]
        [Tooltip("The currently selected custom play gamemode"),SerializeField]
        private GameModeReference currentCustomPlayGameMode;
        [Tooltip("The prefab for spawning the custom play elements"),SerializeField]
        private UIMenuIncidentElement prefabCustomPlayElement;

        [SubHeaderAttribute("Refrences", order = 1)]
        [Space(order = 0), SerializeField]
        private IntReference currentMaximumCustomPlayIncidentAmount;
        [SerializeField]
        private StringReference currentMaximumCustomPlayIncidentAmountText;
        /// <summary>
        /// Copy of the maximum taken at the last full Setup. An early return leaves it and its text
        /// unchanged.
        /// </summary>
        [Space,SerializeField, ReadOnly]
        private int maximumCustomPlayIncidentAmount;

        /// <summary>
        /// Set the clones were built from. It is null before the first Setup, which therefore
        /// always spawns.
        /// </summary>
        [Space,SerializeField, ReadOnly]
        private IncidentRuntimeSet currentCustomPlayRuntimeSet;
        List<UIMenuIncidentElement> currentCustomPlayElements = new List<UIMenuIncidentElement>();

        [SubHeaderAttribute("Events", order = 1)]
        [Space(order = 0), SerializeField]
        private UnityEvent onSetupNewSet;
        #endregion

        #region Setup
        public void Setup()
        {
            DebugMessage.Log(debug, this, "Setup");
            if (currentCustomPlayRuntimeSet != null)
            {
                // Expects the game mode to be a CustomPlayGameMode. Compares what GetItems returns
                // on both sets.
                if (currentCustomPlayRuntimeSet.GetItems() == (currentCustomPlayGameMode.value as CustomPlayGameMode).CustomPlayIncidentsRuntimeSet.GetItems())
                {
                    DebugMessage.Log(debug, this, "Stop setup, the custom play incidents list has not changed");
                    return;
                }
                else
                {
                    if (currentCustomPlayElements.Count > 0)
                    {
                        DebugMessage.Log(debug, this, "Removing old custom play elements");
                        // Reverse walk keeps the indexes valid during RemoveAt.
                        for (int i = currentCustomPlayElements.Count; i > 0; i--)
                        {
                            Destroy(currentCustomPlayElements[i - 1].gameObject);
                            currentCustomPlayElements.RemoveAt(i - 1);
                        }
                    }
                }
            }

            maximumCustomPlayIncidentAmount = currentMaximumCustomPlayIncidentAmount.value;
            // Example: a maximum of 5 becomes the text 5.
            currentMaximumCustomPlayIncidentAmountText.value = maximumCustomPlayIncidentAmount.ToString();

            currentCustomPlayRuntimeSet = (currentCustomPlayGameMode.value as CustomPlayGameMode).CustomPlayIncidentsRuntimeSet;
            // The template is activated once around the whole loop so every clone copies an active
            // state, then hidden again. With 4 incidents this spawns indexes 0 to 3.
            prefabCustomPlayElement.gameObject.SetActive(true);
            DebugMessage.Log(debug, this, "Spawning new custom play elements");
            for (int i = 0; i < currentCustomPlayRuntimeSet.itemsCount; i++)
            {
                var element = Instantiate(prefabCustomPlayElement, prefabCustomPlayElement.transform.parent);
                currentCustomPlayElements.Add(element);
                element.Setup(currentCustomPlayRuntimeSet.GetItemAtIndex(i), i);
            }
            prefabCustomPlayElement.gameObject.SetActive(false);

            // Raised only after a rebuild, never on the early return.
            onSetupNewSet.OnInvoke(this);
        }
        #endregion

        #region On Show/Hide
        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");
            foreach (var element in currentCustomPlayElements)
            {
                element.OnShow();
            }
        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");
            foreach (var element in currentCustomPlayElements)
            {
                element.OnHide();
            }
        }
        #endregion
    }
}
