using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModesOK.Campaign.UI
{
    /// <summary>
    /// Runtime set asset of campaign UI elements; CreateAssetMenu lets it be created from the
    /// editor's Create menu.
    /// </summary>
    [CreateAssetMenu(menuName ="ScriptableObjects/UIMenu/GameModes/Campaign/RuntimeSet/CampaignUIElements")]
    public class UIMenuCampaignElementRuntimeSet : RuntimeSet<UIMenuCampaignElement, UIMenuCampaignElementVariable, UIMenuCampaignElementRuntimeSet>
    {
    }
}
