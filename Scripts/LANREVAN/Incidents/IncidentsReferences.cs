/*
 * Closed generic subclasses of Reference and RuntimeSetReference, one for each incident-related
 * type. Each is marked Serializable so it can be used as a serialized field, such as Incident's
 * type and difficulty.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Incidents
{
    [Serializable]
    public class DifficultyTypeRefrence : Reference<DifficultyType, DifficultyTypeVariable>
    {
    }

    [Serializable]
    public class IncidentGoalReference : Reference<IncidentGoal, IncidentGoalVariable>
    {

    }

    /// <summary>
    /// A runtime set reference also takes the concrete set type as its third parameter.
    /// </summary>
    [Serializable]
    public class IncidentGoalRuntimeSetReference : RuntimeSetReference<IncidentGoal, IncidentGoalVariable, IncidentGoalRuntimeSet>
    {

    }

    [Serializable]
    public class IncidentGoalTypeReference : Reference<IncidentGoalType, IncidentGoalTypeVariable>
    {

    }

    [Serializable]
    public class IncidentReference : Reference<Incident, IncidentVariable>
    {

    }

    /// <summary>
    /// Used as IncidentSystem's incidentCollection, whose value is enumerated as Incident.
    /// </summary>
    [Serializable]
    public class IncidentRuntimeSetReference : RuntimeSetReference<Incident, IncidentVariable, IncidentRuntimeSet>
    {

    }

    [Serializable]
    public class IncidentSystemReference : Reference<IncidentSystem, IncidentSystemVariable>
    {
    }

    [Serializable]
    public class IncidentTypeReference : Reference<IncidentType, IncidentTypeVariable>
    {
    }
}
