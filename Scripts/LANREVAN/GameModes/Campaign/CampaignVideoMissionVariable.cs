/*
 * Holds a CampaignVideoMission that can be filled from a CampaignMissionVariable, expose its video
 * clip, or take a score. The score overloads follow CampaignVariable: the FloatVariable overload
 * unwraps its value and calls the float overload, which writes into the held mission's Score.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using UnityEngine.Video;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignVideoMission")]
    public class CampaignVideoMissionVariable : Variable<CampaignVideoMission, CampaignVideoMissionVariable>
    {
        public void SetAsNormalMission(CampaignMissionVariable target)
        {
            DebugMessage.Log(debug, this, $"Set As Normal Mission");
            try
            {
                // The cast succeeds only when the mission is a CampaignVideoMission or null.
                // Otherwise the exception is caught, and an error is logged with the flag forced
                // to true, so SetValue is never called.
                SetValue((CampaignVideoMission)target.value);
            }
            catch
            {
                DebugMessage.LogError(true, this, $"Cant convert {target} to CampaignVideoMission");
            }
        }
        public void GetVideoClip(VideoClipVariable target)
        {
            DebugMessage.Log(debug, this, $"Get video clip target in {target}");
            target.value = this.value.CampaignMissionVideoClip.value;
        }
        public void SetScore(FloatVariable score)
        {
            SetScore(score.value);
        }
        public void SetScore(float score)
        {
            DebugMessage.Log(debug, this, $"Set Score to {score}");
            value.Score.value = score;
        }
    }
}
