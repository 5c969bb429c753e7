/*
 * Closes the generic container over the incident goal types and adds no members.
 */
using LANREVAN.ModularSetup;


namespace LANREVAN.Incidents
{
    public class IncidentGoalContainer :
        Container<IncidentGoal, IncidentGoalVariable, IncidentGoalReference>
    {
    }
}
