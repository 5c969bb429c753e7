/*
 * Represents one campaign mission tile in a menu. Setup stores the campaign set item, caches its
 * mission's title, score and one-based index, writes these into reference values and raises a
 * setup event. SetTileState then picks the tile's state: if any unlock requirement is unmet the
 * locked event fires, otherwise every range event is checked against the mission score.
 * RefreshCampaignElement and OnClick first rewrite the references from the stored item so that
 * readers describe this tile, then repeat the state logic or raise click events.
 */
using System.Collections.Generic;
using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModesOK.Campaign.UI
{
	public class UIMenuCampaignElement : MonoBehaviourBase
	{
		[Header("UI Menu Campaign Element")]
		[SerializeField, ReadOnly]
		private CampaignSetItem campaignSetItem;
		[SubHeader("Refrences", order = 1), SerializeField, Space(order = 0)]
		[Tooltip("The currently selected campaign mission")]
		private CampaignMissionReference currentCampaignMission;
		[Tooltip("The campaign element title for the currently setup/selected element")]
		[SerializeField]
		private StringReference currentCampaignElementTitle;
		[Tooltip("The campaign element score for the currently setup/selected element")]
		[SerializeField]
		private FloatReference currentCampaignElementScore;
		[Tooltip("The campaign element score for the currently setup/selected element in text")]
		[SerializeField]
		private StringReference currentCampaignElementScoreText;
		[Tooltip("The campaign element index for the currently setup/selected element")]
		[SerializeField]
		private IntReference currentCampaignElementIndex;
		[Tooltip("The campaign element index for the currently setup/selected element in text")]
		[SerializeField]
		private StringReference currentCampaignElementIndexText;
		[Tooltip("The campaign element campaign set item for the currently setup/selected element")]
		[SerializeField]
		private CampaignSetItemVariable currentCampaignSetItem;
		[Tooltip("The campaign currently selected element")]
		[SerializeField]
		private UIMenuCampaignElementRefrence currentCampaignElement;
		[Space, SerializeField, ReadOnly]
		private float missionScore;
		[SerializeField, ReadOnly]
		private int missionIndex;
		[SerializeField, ReadOnly]
		private string missionTitle;
		[SubHeader("Setup Events", order = 1)]
		[Space(order = 0), SerializeField]
		private UnityEvent onSetupEvent;
		[SerializeField]
		private UnityEvent onSetupLocked;
		[SerializeField]
		private List<OnValueRangeEvent> unlockedSetupEvents = new List<OnValueRangeEvent>();
		[SubHeader("Click Events", order = 1)]
		[Space(order = 0), SerializeField]
		private UnityEvent onClickOnEvent;
		[SerializeField]
		private UnityEvent onClickOffEvent;
		[SerializeField]
		private UnityEvent onClickLocked;
		/// <summary>
		/// Range events checked on click-on, and only when the set item reports itself unlocked.
		/// </summary>
		[SerializeField]
		private List<OnValueRangeEvent> onClickUnlocked = new List<OnValueRangeEvent>();
		[SubHeader("Visibility Events", order = 1)]
		[Space(order = 0), SerializeField]
		private UnityEvent onShow;
		[SerializeField]
		private UnityEvent onHide;
		public void Setup(CampaignSetItem item, int index)
		{
			DebugMessage.Log(debug, this, "Setup");
			campaignSetItem = item;
			var campaignMission = item.Mission.value;
			missionTitle = currentCampaignElementTitle.value = campaignMission.Title.value;
			missionScore = (currentCampaignElementScore.value = campaignMission.Score.value);
			// Scores of exactly 10 or 0 use default formatting and all others get one decimal, so
			// 10 shows as 10, 8 as 8.0 and 7.46 as 7.5.
			currentCampaignElementScoreText.value = ((campaignMission.Score.value != 10f && campaignMission.Score.value != 0f) ? campaignMission.Score.value.ToString("0.0") : campaignMission.Score.value.ToString());
			// Setup does not write the current mission or the current set item reference; only
			// SetRefrences does that.
			currentCampaignElement.value = this;
			// The index arrives zero-based and is shown one-based, so index 0 becomes 1.
			missionIndex = (currentCampaignElementIndex.value = index + 1);
			currentCampaignElementIndexText.value = missionIndex.ToString();
			onSetupEvent.OnInvoke(this);
			SetTileState();
		}
		/// <summary>
		/// Stops at the first unmet requirement and raises the locked event once. The range events
		/// run only when every requirement is met, which includes an empty requirement list.
		/// </summary>
		private void SetTileState()
		{
			DebugMessage.Log(debug, this, "Set Tile State");
			foreach (var unlockRequirement in campaignSetItem.UnlockRequirements)
			{
				if (!unlockRequirement.RequirementMet)
				{
					DebugMessage.Log(debug, this, "unlock requirement not met. mission: " + unlockRequirement.Mission.value.Title?.ToString() + " was not completed with an " + unlockRequirement.MinMissionScore.ToString() + ". Raising onSetupLocked");
					onSetupLocked.OnInvoke(this);
					return;
				}
				DebugMessage.Log(debug, this, "unlock requirement met. misison: " + unlockRequirement.Mission.value.Title?.ToString() + " was completed with an " + unlockRequirement.MinMissionScore.value);
			}
			DebugMessage.Log(debug, this, "Check unlocked setup events");
			foreach (var unlockedSetupEvent in unlockedSetupEvents)
			{
				// Each range event gets the mission's live score, so with ranges 0–5 and 5–10 a
				// score of 5 satisfies both.
				unlockedSetupEvent.Check(campaignSetItem.Mission.value.Score.value);
			}
		}
		/// <summary>
		/// Rewrites the references from the stored item and then reruns the locked/unlocked
		/// decision, picking up score or requirement changes made since Setup.
		/// </summary>
		public void RefreshCampaignElement()
		{
			DebugMessage.Log(debug, this, "Refresh Tile");
			SetRefrences();
			SetTileState();
		}
		public void SetRefrences()
		{
			DebugMessage.Log(debug, this, "Set refrences");
			// The score is re-read from the mission, so it reflects changes made after Setup,
			// while the title stays the one cached at Setup.
			missionScore = campaignSetItem.Mission.value.Score.value;
			currentCampaignMission.value = campaignSetItem.Mission.value;
			currentCampaignElementTitle.value = missionTitle;
			currentCampaignElementScore.value = missionScore;
			// Applies the same formatting rule as Setup, written as the inverse test.
			currentCampaignElementScoreText.value = ((missionScore == 10f || missionScore == 0f) ? missionScore.ToString() : missionScore.ToString("0.0"));
			currentCampaignSetItem.value = campaignSetItem;
			currentCampaignElement.value = this;
		}
		public void OnClick(bool isOn)
		{
			DebugMessage.Log(debug, this, "On click");
			SetRefrences();
			if (isOn)
			{
				onClickOnEvent.OnInvoke(this);
				// Here locking comes from the set item's Unlocked flag rather than from its
				// requirements. The locked event follows the click-on event and skips the range
				// events.
				if (!currentCampaignSetItem.value.Unlocked)
				{
					onClickLocked.OnInvoke(this);
					return;
				}
				foreach (OnValueRangeEvent item in onClickUnlocked)
				{
					// Reads the score through the current mission reference, which SetRefrences
					// has just pointed at this tile's mission.
					item.Check(currentCampaignMission.value.Score.value);
				}
			}
			else
			{
				onClickOffEvent.OnInvoke(this);
			}
		}
		public void OnShow()
		{
			DebugMessage.Log(debug, this, "OnShow");
			onShow.OnInvoke(this);
		}
		public void OnHide()
		{
			DebugMessage.Log(debug, this, "OnHide");
			onHide.OnInvoke(this);
		}
	}
}
