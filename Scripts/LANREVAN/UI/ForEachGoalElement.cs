/*
 * Binds the generic for-each runtime set component to the goal element types, adding no behaviour.
 */
using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.UI
{
	public class ForEachGoalElement : ForEachRuntimeSetComponent<ForEachGoalElementClass, UIMenuGoalElement, UIMenuGoalElementVariable, UIMenuGoalElementRefrence, UIMenuGoalElementRuntimeSet, UIMenuGoalElementRuntimeSetReference>
	{
	}
}
