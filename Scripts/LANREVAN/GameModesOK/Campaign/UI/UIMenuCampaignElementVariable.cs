/*
 * A scriptable variable that holds a campaign element; OnRefreshCampaignElement refreshes
 * whichever element is currently stored, so the value must be set before it is called.
 */
using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModesOK.Campaign.UI
{
	[CreateAssetMenu(menuName = "ScriptableObjects/UIMenu/GameModes/Campaign/Variable/UIMenuCampaignElement")]
	public class UIMenuCampaignElementVariable : Variable<UIMenuCampaignElement, UIMenuCampaignElementVariable>
	{
		public void OnRefreshCampaignElement()
		{
			DebugMessage.Log(debug, this, "OnRefreshCampaignElement");
			value.RefreshCampaignElement();
		}
	}
}
