using UnityEngine;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A campaign mission type. Used to identify a campaign mission as a real mission or a training...
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Types/CampaignMission")]
    public class CampaignMissionType : ScriptableObject
    {
    }
}
