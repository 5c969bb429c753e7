/*
 * Serializable concrete for-each runtime set over the goal element types, with no added members.
 */
using LANREVAN.ModularSetup.ForEach;
using System;

namespace LANREVAN.UI
{
	[Serializable]
	public class ForEachGoalElementClass : ForEachRuntimeSet<UIMenuGoalElement, UIMenuGoalElementVariable, UIMenuGoalElementRefrence, UIMenuGoalElementRuntimeSet, UIMenuGoalElementRuntimeSetReference>
	{
	}
}
