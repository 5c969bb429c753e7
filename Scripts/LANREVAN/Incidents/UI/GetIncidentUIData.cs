/*
 * Same lookup for incidents. GetUIData scans the shared UI data list for the first IncidentUIData
 * whose IncidentType equals the chosen type, and stores it, or null, in the output reference.
 */
using System.Collections.Generic;
using LANREVAN.UI;
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.Incidents.UI
{
	public class GetIncidentUIData : MonoBehaviourBase
	{
		[Header("Get Incident UIData")]
		[SerializeField] private UIDataRuntimeSetReference collection;
		[SerializeField] private IncidentTypeReference getType;
		[SerializeField] private IncidentUIDataReference getUIData;

		public void GetUIData()
		{
			getUIData.value = GetData(collection.value, getType.value);
		}

		private IncidentUIData GetData(List<UIData> data, IncidentType type)
		{
			DebugMessage.Log(debug, this, "Get Dialog Object UI Data for object with type [" + type + "]");
			foreach (var item in data)
			{
				try
				{
					// Null entries and non-IncidentUIData entries become null, so the IncidentType
					// read throws and the catch skips them with an error log. An empty list falls
					// straight through to the not-found error.
					var itemData = item as IncidentUIData;
					if (itemData.IncidentType == type)
					{
						DebugMessage.Log(debug, this, "Found correct uidata [" + itemData + "]");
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
