/*
 * Looks up the goal UI data for a chosen goal type and publishes it. GetUIData reads the shared UI
 * data list and the wanted type from their references. It then writes the first GoalUIData with
 * that GoalType into the output reference, or null when none matches.
 */
using System.Collections.Generic;
using LANREVAN.UI;
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.Incidents.UI
{
    public class GetIncidentGoalUIData : MonoBehaviourBase
    {
        [Header("Get Incident Goal UIData")]
        [SerializeField] private UIDataRuntimeSetReference collection;
        [SerializeField] private IncidentGoalTypeReference getType;
        [SerializeField] private IncidentGoalUIDataReference getUIData;

        /// <summary>
        /// Overwrites the output on every call, including with null when nothing matches.
        /// </summary>
        public void GetUIData()
        {
            getUIData.value = GetData(collection.value, getType.value);
        }

        private GoalUIData GetData(List<UIData> data, IncidentGoalType type)
        {
            DebugMessage.Log(this.debug, this, "Get Dialog Object UI Data for object with type [" + type + "]");
            foreach (var item in data)
            {
                try
                {
                    // A null entry or one of another UIData type becomes null here, so reading
                    // GoalType throws and the catch logs and skips it. The first match wins, so a
                    // later asset with the same type is never returned.
                    var itemData = item as GoalUIData;
                    if (itemData.GoalType == type)
                    {
                        DebugMessage.Log(this.debug, this, "Found correct uidata [" + itemData + "]");
                        return itemData;
                    }
                }
                catch (Exception)
                {
                    DebugMessage.LogError(true, this, "Object of wrong type skipping UIData [" + item + "]");
                    continue;
                }
            }
            DebugMessage.LogError(true, this, "Interaction Object UI Data not found for object with type [" + type + "]");
            return null;
        }
    }
}
