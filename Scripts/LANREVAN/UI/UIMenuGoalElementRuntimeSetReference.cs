/*
 * Serializable reference to a goal element runtime set, closing the generic base over the goal
 * types.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.UI
{
	[System.Serializable]
	public class UIMenuGoalElementRuntimeSetReference : RuntimeSetReference<UIMenuGoalElement, UIMenuGoalElementVariable, UIMenuGoalElementRuntimeSet>
	{
	}
}
