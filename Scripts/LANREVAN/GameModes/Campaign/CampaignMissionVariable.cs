/*
 * A ScriptableObject asset, created from the Unity Create menu, that holds a CampaignMission and
 * copies its title, score or mission type into another variable asset passed in as the target.
 * Each getter reads a nested .value from the held mission and writes it into target.value. Each
 * read is wrapped in try/catch, so a failure is only logged through DebugMessage.Log with the
 * debug flag and is not thrown.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignMission")]
    public class CampaignMissionVariable : Variable<CampaignMission, CampaignMissionVariable>
    {
        public void GetCampaignMissionTitle(StringVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, $"Get Campaign Mission Title in {target}");
                // If value, Title or target is null, the exception is caught below and the target
                // keeps its previous value, because the assignment never completes.
                target.value = this.value.Title.value;
            }
            catch (System.Exception exception)
            {
                DebugMessage.Log(debug, this, $"CANT Get Campaign Mission Title in {target}. {exception.ToString()}");
            }
        }
        public void GetCampaignMissionScore(FloatVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, $"Get Campaign Mission Score in {target}");
                target.value = this.value.Score.value;
            }
            catch (System.Exception exception)
            {
                DebugMessage.Log(debug, this, $"CANT Get Campaign Mission Score in {target}. {exception.ToString()}");
            }
        }
        public void GetCampaignMissionType(CampaignMissionTypeVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, $"Get Campaign Mission Type in {target}");
                target.value = this.value.MissionType.value;
            }
            catch (System.Exception exception)
            {
                DebugMessage.Log(debug, this, $"Get Campaign Mission Type in {target}. {exception.ToString()}");
            }
        }
    }
}
