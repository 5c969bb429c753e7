/*
 * Serializable concrete for-each runtime set over the incident element types, adding no members of
 * its own.
 */
using LANREVAN.ModularSetup.ForEach;
using System;

namespace LANREVAN.UI
{
	[Serializable]
	public class ForEachIncidentElementClass : ForEachRuntimeSet<UIMenuIncidentElement, UIMenuIncidentElementVariable, UIMenuIncidentElementRefrence, UIMenuIncidentElementRuntimeSet, UIMenuIncidentElementRuntimeSetReference>
	{
	}
}
