/*
 * States a goal can be tested for by the goal-state conditions.
 */
using System;

namespace LANREVAN.Incidents.Conditions
{
    [Serializable]
    public enum IncidentGoalStateValue { IsComplete, IsFailed, IsChanged, IsStopped, IsNotComplete }
}
