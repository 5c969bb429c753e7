/*
 * Spawns one menu element for each item in the quick play set of the selected game mode, and
 * passes show and hide calls on to those elements. Setup compares the stored set's Items with the
 * game mode's current Items by reference and returns early when they are the same list. Otherwise
 * it destroys the previous elements and clones the prefab once per item. The prefab stays in the
 * scene as a template: it is switched on only while the clones are made, so they start active, and
 * is then switched off again. OnShowElements and OnHideElements reach only the elements made by
 * the latest Setup.
 */
using System.Collections.Generic;
using UnityEngine;

using LANREVAN.ModularSetup;

using LANREVAN.GameModes;
using LANREVAN.GameModes.QuickPlay;

namespace LANREVAN.GameModesOK.QuickPlay.UI
{
    public class UIMenuQuickPlay
        : MonoBehaviourBase
    {
        [Space(order = -1)]
        [HeaderInfo("Used to setup show and hide quick play elements in a menu", order = 0)]
        [HeaderInfo("The Setup method spawns the quick play elements according to the current quick play gamemodes quick play set", order = 1)]
        [HeaderInfo("The OnShowElement and OnHideElements methods raise the onShow and onHide events in the elements", order = 2)]
        [Header("UI Menu Quick Play", order = 3)]
        [SerializeField, Tooltip("The currently selected quick play game mode")]
        private GameModeReference currentQuickPlayGameMode;

        [SerializeField, Tooltip("The prefab for spawning the quick play elements")]
        private UIMenuQuickPlayElement prefabElement;

        /// <summary>
        /// Null until the first Setup. It records which set the current elements came from and
        /// supplies their items.
        /// </summary>
        [Space, SerializeField, ReadOnly]
        private QuickPlaySet currentQuickPlaySet;

        /// <summary>
        /// The clones made by the last Setup, one per item, in item order.
        /// </summary>
        private List<UIMenuQuickPlayElement> currentElements = new();

        #region Public Functions

        /// <summary>
        /// Called by unity event pipeline on show.
        /// Spawns ui elements for the 'currently selected quick play set'
        /// </summary>
        public void Setup()
        {
            DebugMessage.Log(debug, this, $"Setup");

            // Do we need to reset the elements?
            if (currentQuickPlaySet != null)
            {
                // Exit when nothing has changed (?)
                if (currentQuickPlaySet.Items == (currentQuickPlayGameMode.value as QuickPlayGameMode).quickPlaySet.value.Items)
                {
                    DebugMessage.Log(debug, this, "Stop setup, the quick play set remains the same");
                    return;
                }

                // Remove any current elements
                if (currentElements.Count > 0)
                {
                    DebugMessage.Log(debug, this, "Removing old quick play elements");

                    // Counting down means RemoveAt never shifts an entry that is still to be
                    // visited. With three elements it removes indices 2, 1, then 0, leaving the
                    // list empty.
                    for (int i = currentElements.Count; i > 0; i--)
                    {
                        Destroy(currentElements[i - 1].gameObject);
                        currentElements.RemoveAt(i - 1);
                    }
                }
            }

            // Store the current 
            currentQuickPlaySet = (currentQuickPlayGameMode.value as QuickPlayGameMode).quickPlaySet.value;

            // Activate prefab element
            prefabElement.gameObject.SetActive(true);

            DebugMessage.Log(debug, this, "Spawning new quick play elements");
            for (int i = 0; i < currentQuickPlaySet.Items.Count; i++)
            {
                // Clones share the template's parent, so they sit next to it in the menu layout.
                var instance = Instantiate(prefabElement, prefabElement.transform.parent);
                currentElements.Add(instance);
                instance.Setup(currentQuickPlaySet.Items[i], i);
            }
            // Turning the template off again keeps it from showing as an extra entry, while its
            // clones, made while it was active, stay visible.
            prefabElement.gameObject.SetActive(false);
        }

        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");
            foreach (var element in currentElements)
            {
                element.OnShow();
            }
        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");
            foreach (var element in currentElements)
            {
                element.OnHide();
            }
        }

        #endregion
    }
}
