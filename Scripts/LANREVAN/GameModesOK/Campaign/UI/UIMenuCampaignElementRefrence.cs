using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModesOK.Campaign.UI
{
    /// <summary>
    /// Closes the generic Reference over campaign elements; it is serializable so Unity can store
    /// it as a field.
    /// </summary>
    [Serializable]
    public class UIMenuCampaignElementRefrence : Reference<UIMenuCampaignElement, UIMenuCampaignElementVariable>
    {
    }
}
