using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.GameModesOK.Campaign
{
    /// <summary>
    /// Binds the runtime-set loop component to the campaign element types and its loop type.
    /// </summary>
    public class ForEachUIMenuCampaignElement : ForEachRuntimeSetComponent <ForEachUIMenuCampaignElementClass, UI.UIMenuCampaignElement, 
                            UI.UIMenuCampaignElementVariable, UI.UIMenuCampaignElementRefrence, UI.UIMenuCampaignElementRuntimeSet, UIMenuCampaignElementRuntimeSetReference>
    {
    }
}
