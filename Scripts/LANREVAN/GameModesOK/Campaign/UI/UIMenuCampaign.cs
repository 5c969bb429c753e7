/*
 * Builds the campaign menu. Setup reads the campaign set from the referenced campaign game mode
 * and clones the element template once per mission, in mission order, keeping the clones in a
 * list. Before each clone is made, that mission is written into the shared current-mission
 * reference and the start event is raised, so listeners can prepare that tile. The end event
 * follows the clone's setup. A later Setup rebuilds only when the set has changed or the reset
 * flag is on. OnShowElements and OnHideElements forward to every kept clone.
 */
using System.Collections.Generic;
using UnityEngine;

using LANREVAN.ModularSetup;
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using Explain;
using LANREVAN.UI;

namespace LANREVAN.GameModesOK.Campaign.UI
{
    public class UIMenuCampaign : MonoBehaviourBase
    {
        #region Refrences
        [Space(order = 0), Header("UI Menu Setup Campaign", order = 5), HeaderInfo("Used to setup, show and hide campaign elements in a menu", order = 1), 
            HeaderInfo("The Setup method will spawn campaign elements according to the current campaign set in the current campaign gamemode and runs the setup", order = 2),
            HeaderInfo("The OnShowElements and OnHideElements methods wil raise the onShow and onHide events in the elements", order = 3), Tooltip("The currently selected campaign gamemmode")]
        [SerializeField]
        private GameModeReference currentCampaignGameMode;
        [Tooltip("The currently being setup campaign mission"), SerializeField]
        private CampaignMissionReference currentSetupCampaignMission;
        [Tooltip("The prefab for spawning the campaign elements"), SerializeField]
        private UIMenuCampaignElement prefabCampaignElement;

        /// <summary>
        /// The set the current clones were built from. It is null until the first Setup, so that
        /// first call always spawns without the unchanged-set check.
        /// </summary>
        [Space, SerializeField, ReadOnly]
        private CampaignSet currentCampaignSet;
        /// <summary>
        /// Clones spawned by the last rebuild, in mission order. The list owns them, and the next
        /// rebuild destroys them.
        /// </summary>
        List<UIMenuCampaignElement> currentCampaignElements = new List<UIMenuCampaignElement>();
        /// <summary>
        /// When true, forces the next Setup to rebuild even for the same set. Setup clears it after
        /// destroying the old clones.
        /// </summary>
        [SerializeField]
        private BoolReference resetCampaignMenu;

        [SubHeaderAttribute("Setup Campaign Tile Events", order = 1), HeaderInfo("These events are raised for each of the campaign mission tiles in order", order = 2),Space(order = 0), SerializeField]
        private UnityEvent onStartSetupCampaignTile;
        [SerializeField]
        private UnityEvent onEndSetupCampaignTile;
        #endregion

        #region Setup
        public void Setup()
        {
            DebugMessage.Log(debug, this, "Setup");
            if(currentCampaignSet != null)
            {
                // Expects the referenced game mode to be a CampaignGameMode. Returns early only
                // when the set is unchanged and no reset is requested.
                if (currentCampaignSet == (currentCampaignGameMode.value as CampaignGameMode).CampaignSet.value && !resetCampaignMenu.value)
                {
                    DebugMessage.Log(debug, this, "Stop setup, the campaign set has not changed");
                    return;
                }
                else
                {
                    if (currentCampaignElements.Count > 0)
                    {
                        DebugMessage.Log(debug, this, "Removing old campaign elements");
                        // Walks from the end so each RemoveAt leaves the remaining indexes valid.
                        // With 3 clones it removes index 2, then 1, then 0.
                        for (int i = currentCampaignElements.Count; i > 0; i--)
                        {
                            Destroy(currentCampaignElements[i - 1].gameObject);
                            currentCampaignElements.RemoveAt(i - 1);
                        }
                    }
                    resetCampaignMenu.value = false;
                }
            }
            currentCampaignSet = (currentCampaignGameMode.value as CampaignGameMode).CampaignSet.value;
            
            DebugMessage.Log(debug, this, "Spawning new campaign elements");

            for (int i = 0; i < currentCampaignSet.Missions.Count; i++)
            {
                // Written before the start event so its listeners see this tile's mission.
                currentSetupCampaignMission.value = currentCampaignSet.Missions[i].Mission.value;
                onStartSetupCampaignTile.OnInvoke(this);

                // The clone copies the template's active state, so it spawns active while the
                // template is hidden again straight after.
                prefabCampaignElement.gameObject.SetActive(true);
                var element = Instantiate(prefabCampaignElement, prefabCampaignElement.transform.parent);
                currentCampaignElements.Add(element);
                // Passes the set item and its position, so with three missions the tiles get 0, 1
                // and 2.
                element.Setup(currentCampaignSet.Missions[i], i);
                prefabCampaignElement.gameObject.SetActive(false);

                onEndSetupCampaignTile.OnInvoke(this);
            }
        }

        /// <summary>
        /// Unwraps the variable for inspector events. A new template only affects clones spawned by
        /// later Setup calls.
        /// </summary>
        public void SetPrefabCampaignElement(UIMenuCampaignElementVariable target)
        {
            SetPrefabCampaignElement(target.value);
        }

        public void SetPrefabCampaignElement(UIMenuCampaignElement target)
        {
            DebugMessage.Log(debug, this, "Set Prefab Campaign Element to " + target);
            prefabCampaignElement = target;
        }

        /// <summary>
        /// Unwraps the bool variable. Setting true makes the next Setup rebuild even if the set is
        /// unchanged.
        /// </summary>
        public void SetResetCampaignMenuValue(BoolVariable value)
        {
            SetResetCampaignMenuValue(value.value);
        }
        
        public void SetResetCampaignMenuValue(bool value)
        {
            resetCampaignMenu.value = value;
        }
        #endregion

        #region On Show/Hide
        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");
            foreach (var element in currentCampaignElements)
            {
                element.OnShow();
            }
        }

        public void OnHideElements()
        {
            DebugMessage.Log(debug, this, "OnHideElements");
            foreach (var element in currentCampaignElements)
            {
                element.OnHide();
            }
        }
        #endregion
    }
}
