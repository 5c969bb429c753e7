/*
 * Asset type, creatable from the editor menu, for a runtime set of goal elements with no members
 * of its own.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
	[CreateAssetMenu(menuName = "ScriptableObjects/UIMenu/Incident/RuntimeSet/GoalElementRuntimeSet")]
	public class UIMenuGoalElementRuntimeSet : RuntimeSet<UIMenuGoalElement, UIMenuGoalElementVariable, UIMenuGoalElementRuntimeSet>
	{
	}
}
