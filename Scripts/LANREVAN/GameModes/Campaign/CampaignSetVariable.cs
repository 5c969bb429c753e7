/*
 * An asset that wraps a CampaignSet; its single method logs with the debug flag and then forwards
 * the reset to the held set's own ResetCampaignSet.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignSet")]
    public class CampaignSetVariable : Variable<CampaignSet, CampaignSetVariable>
    {
        public void ResetCampaignSet()
        {
            DebugMessage.Log(debug, this, $"Reset Campaign Set");
            value.ResetCampaignSet();
        }
    }
}
