/*
 * Represents one incident goal in a menu list. Setup caches the goal with its title, description,
 * one-based index and completed and failed flags, and writes them into reference values.
 * SetRefrences later rewrites those references from the cache, so click and change handlers expose
 * this element's data. CheckChange compares the cached flags with the goal's current ones and, on
 * a difference, calls OnChange, which refreshes the references before raising the change event.
 */
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
	public class UIMenuGoalElement : MonoBehaviourBase
	{
		/// <summary>
		/// Holds the goal passed to Setup. CheckChange reads its flags directly, so Setup is
		/// expected to run before it.
		/// </summary>
		[Header("UI Menu Goal Element", order = 10), HeaderInfo("OnClick: used to set the refrences and raise the on click unity event", order = 2), HeaderInfo("OnShow: used to raise the onshow unityevent", order = 2), HeaderInfo("OnHide: used to raise the onhide unityevent", order = 2), HeaderInfo("CheckChange: used to check if the goal has changed and raise onchange method is so", order = 3), HeaderInfo("OnChange: used to raise the on changed unity event"), SubHeader("PUBLIC METHODS", order = 1), Space(order = 0), SerializeField, ReadOnly]
		private IncidentGoal elementGoal;
		[SubHeader("Refrences", order = 1), SerializeField, Space(0f)]
		private UIMenuGoalElementRefrence currentGoalElement;
		[SerializeField]
		private IncidentGoalReference currentGoal;
		[SerializeField]
		private StringReference currentGoalElementTitle;
		[SerializeField]
		private StringReference currentGoalElementDescription;
		[SerializeField]
		private StringReference currentGoalElementInformation;
		[SerializeField]
		private IntReference currentGoalElementIndex;
		[SerializeField]
		private StringReference currentGoalElementIndexText;
		[SerializeField]
		private BoolReference currentGoalElementGoalCompleted;
		[SerializeField]
		private BoolReference currentGoalElementGoalFailed;
		[Space, SerializeField, ReadOnly]
		private string elementTitle;
		[SerializeField, ReadOnly]
		private string elementDescription;
		[SerializeField, ReadOnly]
		private string elementInformation;
		[SerializeField, ReadOnly]
		private int elementIndex;
		[SerializeField, ReadOnly]
		private bool goalCompleted;
		[SerializeField, ReadOnly]
		private bool goalFailed;
		[SubHeader("Events", order = 1), Space(order = 0), SerializeField]
		private UnityEvent onSetup;
		[SubHeader("Click Events", order = 1), Space(order = 0), SerializeField]
		private UnityEvent onClickOn;
		[SerializeField]
		private UnityEvent onClickOff;
		[SubHeader("Visibility Events", order = 1), Space(order = 0), SerializeField]
		private UnityEvent onShow;
		[SerializeField]
		private UnityEvent onHide;
		[SubHeader("Changed Events", order = 1), Space(order = 0), SerializeField]
		private UnityEvent onChange;
		/// <summary>
		/// Writes this element's goal into the given variable instead of returning it.
		/// </summary>
		public void GetElementGoal(IncidentGoalVariable target)
		{
			DebugMessage.Log(debug, this, "Get element goal in: " + target);
			target.value = GetElementGoal();
		}
		internal IncidentGoal GetElementGoal()
		{
			DebugMessage.Log(debug, this, "Get element goal");
			return elementGoal;
		}
		/// <summary>
		/// The references are rewritten before either click event, so both listeners see this
		/// element's values.
		/// </summary>
		public void OnClick(bool value)
		{
			DebugMessage.Log(debug, this, "On Click");
			SetRefrences();
			if (value)
			{
				onClickOn.OnInvoke(this);
			}
			else
			{
				onClickOff.OnInvoke(this);
			}
		}
		/// <summary>
		/// The index is zero-based and shown one-based, so 0 becomes 1. Completed and failed flags
		/// are captured here, and again only by CheckChange.
		/// </summary>
		public void Setup(IncidentGoal item, int index)
		{
			DebugMessage.Log(debug, this, "Setup " + item.ToString());
			// The goal is stored both in the cache and in the shared current-goal reference.
			elementGoal = (currentGoal.value = item);
			currentGoalElement.value = this;
			elementTitle = (currentGoalElementTitle.value = item.Title.value);
			elementDescription = (currentGoalElementDescription.value = item.Description.value);
			elementIndex = (currentGoalElementIndex.value = index + 1);
			currentGoalElementIndexText.value = elementIndex.ToString();
			goalCompleted = (currentGoalElementGoalCompleted.value = item.IsCompleted);
			goalFailed = (currentGoalElementGoalFailed.value = item.IsFailed);
			onSetup.OnInvoke(this);
		}
		/// <summary>
		/// Uses only cached values, so title, description and index stay as captured at Setup even
		/// if the goal changes later.
		/// </summary>
		public void SetRefrences()
		{
			DebugMessage.Log(debug, this, "Set refrences for " + elementGoal?.ToString());
			currentGoal.value = elementGoal;
			currentGoalElement.value = this;
			currentGoalElementTitle.value = elementTitle;
			currentGoalElementDescription.value = elementDescription;
			currentGoalElementInformation.value = elementInformation;
			currentGoalElementIndex.value = elementIndex;
			currentGoalElementIndexText.value = elementIndex.ToString();
			currentGoalElementGoalCompleted.value = goalCompleted;
			currentGoalElementGoalFailed.value = goalFailed;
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
		/// <summary>
		/// Re-reads the goal's completed and failed flags; when either differs from the cached one,
		/// the cache takes the new flags and OnChange is called.
		/// </summary>
		public void CheckChange()
		{
			DebugMessage.Log(debug, this, "CheckChange");
			// Example: with completed cached as false and the goal now completed, the cache
			// becomes true and OnChange fires once; a second call with no further change does
			// nothing.
			if (goalCompleted != elementGoal.IsCompleted || goalFailed != elementGoal.IsFailed)
			{
				goalCompleted = elementGoal.IsCompleted;
				goalFailed = elementGoal.IsFailed;
				OnChange();
			}
		}
		/// <summary>
		/// Calling this directly skips the comparison: the references are refreshed from the cache
		/// and the change event is raised regardless.
		/// </summary>
		public void OnChange()
		{
			DebugMessage.Log(debug, this, "OnChange");
			SetRefrences();
			onChange.OnInvoke(this);
		}
	}
}
