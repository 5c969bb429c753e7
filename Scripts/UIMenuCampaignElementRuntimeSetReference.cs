/*
 * Gives RuntimeSetReference concrete campaign element, variable and runtime set types; it declares
 * no members.
 */
using LANREVAN.ModularSetup;
using LANREVAN.GameModesOK.Campaign.UI;

[System.Serializable]
public class UIMenuCampaignElementRuntimeSetReference
	: RuntimeSetReference<UIMenuCampaignElement, UIMenuCampaignElementVariable, UIMenuCampaignElementRuntimeSet>
{ 
}
