/*
 * Serializable reference over a goal element and its variable, adding nothing to the generic base.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.UI
{
	[Serializable]
	public class UIMenuGoalElementRefrence : Reference<UIMenuGoalElement, UIMenuGoalElementVariable>
	{
	}
}
