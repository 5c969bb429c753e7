/*
 * Switch types for incidents: a serializable switch, a component that hosts it, and a
 * ScriptableObject form created from the asset menu.
 */
using LANREVAN.ModularSetup.Switch;
using System;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [Serializable]
    public class IncidentSwitch : Switch<Incident, IncidentVariable, IncidentReference>
    {
    }

    /// <summary>
    /// The component form has no CreateAssetMenu attribute.
    /// </summary>
    public class IncidentSwitchComponent : SwitchComponent<Incident, IncidentVariable, IncidentReference, IncidentSwitch>
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Switches/Incident")]
    public class IncidentSwitchSO : SwitchSO<Incident, IncidentVariable, IncidentReference, IncidentSwitch>
    {
    }
}
