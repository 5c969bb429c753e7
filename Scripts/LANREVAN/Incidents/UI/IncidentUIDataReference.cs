/*
 * Serializable reference pairing IncidentUIData with IncidentUIDataVariable; GetIncidentUIData
 * writes through it.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Incidents.UI
{
	[Serializable]
	public class IncidentUIDataReference : Reference<IncidentUIData, IncidentUIDataVariable>
	{
	}
}
