/*
 * Variable asset holding one IncidentUIData. Each Get method copies one field's current value into
 * the target variable it is given, for text or for the icon.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents.UI
{
	[CreateAssetMenu(menuName = "ScriptableObjects/Incidents/UI/Variables/" + nameof(IncidentUIData))]
	public class IncidentUIDataVariable : Variable<IncidentUIData, IncidentUIDataVariable>
	{
		/// <summary>
		/// None of these methods catch errors. With no data held, a null field reference or a null
		/// target, the exception reaches the caller and nothing is written.
		/// </summary>
		public void GetIncidentTitle(StringVariable target)
		{
			DebugMessage.Log(debug, this, "Get Incident title in " + target);
			target.value = value.Title.value;
		}

		public void GetIncidentDiscription(StringVariable target)
		{
			DebugMessage.Log(debug, this, "Get Incident description in " + target);
			target.value = value.IncidentDescription.value;
		}

		public void GetIncidentIcon(SpriteVariable target)
		{
			DebugMessage.Log(debug, this, "GetIncidentIcon " + value.IncidentIcon.value + " and store in " + target);
			target.value = value.IncidentIcon.value;
		}

		public void GetIncidentCompletedText(StringVariable target)
		{
			DebugMessage.Log(debug, this, "GetIncidentCompletedText " + value.CompletedText.value + ". and store in " + target);
			target.value = value.CompletedText.value;
		}

		public void GetIncidentFailedText(StringVariable target)
		{
			DebugMessage.Log(debug, this, "GetIncidentFailedText " + value.FailedText.value + ". and store in " + target);
			target.value = value.FailedText.value;
		}
	}
}
