/*
 * Pairs GoalUIData with GoalUIDataVariable; GetIncidentGoalUIData writes its result through it.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Incidents.UI
{
    [Serializable]
    public class IncidentGoalUIDataReference : Reference<GoalUIData, GoalUIDataVariable>
    {
    }
}
