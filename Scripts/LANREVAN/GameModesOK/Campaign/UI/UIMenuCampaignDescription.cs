/*
 * Fills the mission description panel for the selected campaign set item. SetupMission clears the
 * previous mission's elements and starts a coroutine. A frame later, that coroutine clones the
 * element template once per unlock requirement. While cloning it tracks whether every requirement
 * is met, then raises either the met or the not-met event. Selecting the same item again keeps the
 * existing elements and raises nothing. OnShowElements and OnHideElements forward to the current
 * clones.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using Explain;


namespace LANREVAN.GameModesOK.Campaign.UI
{
    public class UIMenuCampaignDescription : MonoBehaviourBase
    {
        #region Refrences
        [Space(order = -1), Header("UI Menu Campaign Description", order = 5), HeaderInfo("Used to spawn campaign description elements, show and hide them", order = 0),
            HeaderInfo("The SetupMission method spawns the description elements according to the refrences campaignsetitem", order = 1),
            HeaderInfo("The OnShowElements and OnHideElements methods raise the onShow and onHide events in the current description elements", order = 2), SerializeField]
        private UIMenuCampaignDescriptionElement prefabDescriptionElement;

        List<UIMenuCampaignDescriptionElement> currentDescriptionElements = new List<UIMenuCampaignDescriptionElement>();
        /// <summary>
        /// Item whose requirements are shown. SetupMission compares against it to detect a new
        /// selection.
        /// </summary>
        private CampaignSetItem currentCampaignSetItem;

        /// <summary>
        /// SpawnElements clears it for any unmet requirement. An item with no requirements leaves
        /// it true, so it counts as met.
        /// </summary>
        private bool currentRequirementsMet = true;
        /// <summary>
        /// Handle of the running spawn coroutine, kept so a newer selection can stop it.
        /// </summary>
        private Coroutine spawnElements;

        [SubHeaderAttribute("Events", order = 1)]
        [Space(order = 0), SerializeField]
        private UnityEvent onRequirementsMet;
        [SerializeField]
        private UnityEvent onRequirementsNotMet;
        #endregion

        #region Setup
        public void SetupMission(CampaignSetItemVariable item)
        {
            if (currentCampaignSetItem != item.value)
            {
                DebugMessage.Log(debug, this, "New mission, removing old mission description elements");

                // Reverse walk keeps the indexes valid while removing.
                for (int i = currentDescriptionElements.Count; i > 0; i--)
                {
                    Destroy(currentDescriptionElements[i - 1].gameObject);
                    currentDescriptionElements.RemoveAt(i - 1);
                }

                currentCampaignSetItem = item.value;
                // Elements are created in a coroutine, so they do not exist yet when this method
                // returns. One still waiting for an earlier mission is stopped first.
                if (spawnElements != null) StopCoroutine(spawnElements);
                spawnElements = StartCoroutine(SpawnElements());
            }
            else
            {
                DebugMessage.Log(debug, this, "Same mission selected as before, keeping the old description elements");
            }
        }

        /// <summary>
        /// Iterator body only: calling it directly runs nothing, so it is started through
        /// StartCoroutine. Example: two requirements with one unmet give two clones and the not-met
        /// event.
        /// </summary>
        public IEnumerator SpawnElements()
        {
            DebugMessage.Log(debug, this, "Create description elements");
            // Reset per run so the previous mission's result does not carry over.
            currentRequirementsMet = true;

            prefabDescriptionElement.gameObject.SetActive(true);
            yield return null;
            foreach (var requirement in currentCampaignSetItem.UnlockRequirements)
            {
                UIMenuCampaignDescriptionElement element = Instantiate(prefabDescriptionElement, prefabDescriptionElement.transform.parent);
                currentDescriptionElements.Add(element);
                element.Setup(requirement);
                if (!requirement.RequirementMet)
                {
                    currentRequirementsMet = false;
                }
            }
            prefabDescriptionElement.gameObject.SetActive(false);

            if (currentRequirementsMet)
            {
                DebugMessage.Log(debug, this, "All requirements met, raising onRequirementsMet");
                onRequirementsMet.OnInvoke(this);
            }
            else
            {
                DebugMessage.Log(debug, this, "All requirements NOT met, raising onRequirementsNotMet");
                onRequirementsNotMet.OnInvoke(this);
            }
        }
        #endregion

        #region On Show/Hide
        public void OnShowElements()
        {
            DebugMessage.Log(debug, this, "OnShowElements");
            foreach (var element in currentDescriptionElements)
            {
                element.OnShow();
            }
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
