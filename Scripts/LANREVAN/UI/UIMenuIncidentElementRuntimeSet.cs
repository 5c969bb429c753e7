/*
 * Asset type, creatable from the editor menu, for a runtime set of incident elements, adding no
 * members of its own.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
	[CreateAssetMenu(menuName = "ScriptableObjects/UIMenu/Incident/RuntimeSet/IncidentElementRuntimeSet")]
	public class UIMenuIncidentElementRuntimeSet : RuntimeSet<UIMenuIncidentElement, UIMenuIncidentElementVariable, UIMenuIncidentElementRuntimeSet>
	{
	}
}
