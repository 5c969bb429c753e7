using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// The attribute lets designers create this variable as an asset from Unity's Create menu.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignMissionType")]
    public class CampaignMissionTypeVariable : Variable<CampaignMissionType, CampaignMissionTypeVariable> { }
}
