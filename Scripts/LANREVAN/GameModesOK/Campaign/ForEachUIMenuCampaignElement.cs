using LANREVAN.ModularSetup.ForEach;
using UnityEngine;


namespace LANREVAN.GameModesOK.Campaign
{
    /// <summary>
    /// Binds the runtime-set loop component to the campaign element types and the loop type above.
    /// </summary>
    public class ForEachUIMenuCampaignElement : ForEachRuntimeSetComponent <ForEachUIMenuCampaignElementt, UI.UIMenuCampaignElement, 
                            UI.UIMenuCampaignElementVariable, UI.UIMenuCampaignElementRefrence, UI.UIMenuCampaignElementRuntimeSet, UIMenuCampaignElementRuntimeSetReference>
    {
    }
}
