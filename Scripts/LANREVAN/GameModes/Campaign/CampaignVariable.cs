/*
 * An asset that holds the CampaignGameMode; the FloatVariable overload reads grade.value and
 * passes it through the float overload to the game mode's StoreCampaignGrade.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/Campaign")]
    public class CampaignVariable : Variable<CampaignGameMode, CampaignVariable>
    {
        public void StoreCampaignGrade(FloatVariable grade)
        {
            StoreCampaignGrade(grade.value);
        }
        public void StoreCampaignGrade(float grade)
        {
            value.StoreCampaignGrade(grade);
        }
    }
}
