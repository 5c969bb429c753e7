/*
 * Serializable reference pairing GoalUIData with GoalUIDataVariable.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Incidents.UI
{
    [Serializable]
    public class GoalUIDataReference : Reference<GoalUIData, GoalUIDataVariable>
    {
    }
}
