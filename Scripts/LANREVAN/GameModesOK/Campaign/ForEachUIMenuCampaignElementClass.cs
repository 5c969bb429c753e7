/*
 * Serializable closed form of the runtime-set loop, fixing its item, variable, reference, set and
 * set-reference types to campaign elements.
 */
using System;
using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.GameModesOK.Campaign
{
    [Serializable]
    public class ForEachUIMenuCampaignElementClass : ForEachRuntimeSet < UI.UIMenuCampaignElement, 
                    UI.UIMenuCampaignElementVariable, UI.UIMenuCampaignElementRefrence, UI.UIMenuCampaignElementRuntimeSet, UIMenuCampaignElementRuntimeSetReference>
    {
    }
}
