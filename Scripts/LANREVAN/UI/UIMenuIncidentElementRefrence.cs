/*
 * Serializable reference over an incident element and its variable, adding nothing to the generic
 * base.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.UI
{
	[Serializable]
	public class UIMenuIncidentElementRefrence : Reference<UIMenuIncidentElement, UIMenuIncidentElementVariable>
	{
	}
}
