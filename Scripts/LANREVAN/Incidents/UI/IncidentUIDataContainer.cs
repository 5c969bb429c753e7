/*
 * Incident UI data container; all behaviour lives in the generic Container base.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.Incidents.UI
{
	public class IncidentUIDataContainer : Container<IncidentUIData, IncidentUIDataVariable, IncidentUIDataReference>
	{
	}
}
