using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A scriptableobject to reference or asign campaign mission types
    /// The attribute lets designers create this variable as an asset from Unity's Create menu.
    /// </summary>
    [CreateAssetMenu(menuName = SONames.CAMPAIGNMISSION_VARIABLES + "CampaignMissionType")]
    public class CampaignMissionTypeVariable : Variable<CampaignMissionType, CampaignMissionTypeVariable>
    {
    }
}
