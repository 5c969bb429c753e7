/*
 * Binds the generic for-each runtime set component to the incident element types, adding no
 * behaviour of its own.
 */
using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.UI
{
	public class ForEachIncidentElement : ForEachRuntimeSetComponent<ForEachIncidentElementClass, UIMenuIncidentElement, UIMenuIncidentElementVariable, UIMenuIncidentElementRefrence, UIMenuIncidentElementRuntimeSet, UIMenuIncidentElementRuntimeSetReference>
	{
	}
}
