/*
 * Shows one unlock requirement of a campaign item. Setup stores the requirement and copies its
 * mission type, mission title and minimum score into reference values. It then raises a setup
 * event, followed by either the met or the not-met event depending on the requirement's state.
 * Show and hide only forward to their own events. Each Setup call overwrites the reference values
 * written by the previous one.
 */
using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModesOK.Campaign.UI
{
	public class UIMenuCampaignDescriptionElement : MonoBehaviourBase
	{
		[Header("Description Element")]
		[SerializeField, ReadOnly]
		private CampaignSetItemUnlockRequirement requirement;
		[SubHeader("Refrences", order = 1), SerializeField, Space(order = 0)]
		private CampaignMissionTypeReference currentRequirementMissionType;
		[Tooltip("The mission title for the currently setup/selected element")]
		[SerializeField]
		private StringReference currentRequirementMissionTitle;
		[Tooltip("The requirement mission score for the currently setup/selected element")]
		[SerializeField]
		private FloatReference currentRequirementMissionScore;
		[Tooltip("The requirement mission score text for the currently setup/selected element")]
		[SerializeField]
		private StringReference currentRequirementMissionScoreText;
		[SubHeader("Setup events", order = 1), SerializeField, Space(order = 0)]
		private UnityEvent onSetup;
		[SubHeader("Requirement events", order = 1), SerializeField, Space(order = 0)]
		private UnityEvent onRequirementMet;
		[SerializeField]
		private UnityEvent onRequirementNotMet;
		[SubHeader("Visibility events", order = 1), SerializeField, Space(order = 0)]
		private UnityEvent onShow;
		[SerializeField]
		private UnityEvent onHide;
		/// <summary>
		/// Returns the requirement stored by the most recent Setup call.
		/// </summary>
		public CampaignSetItemUnlockRequirement Requirement
		{
			get
			{
				DebugMessage.Log(debug, this, "Get Requirement");
				return requirement;
			}
		}
		public void Setup(CampaignSetItemUnlockRequirement requirement)
		{
			DebugMessage.Log(debug, this, "Setup");
			this.requirement = requirement;
			// The requirement must have a mission assigned, because its type and title are read
			// through it before any event fires.
			currentRequirementMissionType.value = requirement.Mission.value.MissionType.value;
			currentRequirementMissionTitle.value = requirement.Mission.value.Title.value;
			currentRequirementMissionScore.value = requirement.MinMissionScore.value;
			// The text uses the float's default formatting with no fixed decimals, so a minimum of
			// 7 shows as 7 and 7.5 shows as 7.5.
			currentRequirementMissionScoreText.value = currentRequirementMissionScore.value.ToString();
			onSetup.OnInvoke(this);
			// The setup event fires before the met or not-met event, so listeners of either one
			// already see the updated values.
			if (requirement.RequirementMet)
			{
				DebugMessage.Log(debug, this, "Raise on requirement met");
				onRequirementMet.OnInvoke(this);
			}
			else
			{
				DebugMessage.Log(debug, this, "Raise on requirement NOT met");
				onRequirementNotMet.OnInvoke(this);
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
