/*
 * Closes the generic container over the incident types and adds no members.
 */
using LANREVAN.ModularSetup;


namespace LANREVAN.Incidents
{
    public class IncidentContainer :
        Container<Incident, IncidentVariable, IncidentReference>
    {
    }
}
