/*
 * Helpers that build game modes, campaign missions, set items and campaign sets on top of the
 * incident scene's asset helpers. Mode names each game mode after its class, gives it the type to
 * be looked up by, and points its scenario reference at one shared incident set, so a test can
 * read what a setup wrote there. The other three nest: a mission carries a score and incidents, an
 * item wraps a mission with unlock requirements, and a campaign lists items in the order given.
 */
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using Tests.Incidents;
using UnityEngine;

namespace Tests.GameModes
{
    /// <summary>Game mode and campaign assets as a designer makes them.</summary>
    public abstract class GameModeScene : IncidentScene
    {
        /// <summary>A game mode of the given type that fills the shared scenario set.</summary>
        protected static T Mode<T>(GameModeType type, IncidentRuntimeSet scenario) where T : GameMode
        {
            var mode = Asset<T>(typeof(T).Name);
            Set(mode, "type", type);
            // With useConstant off, the reference follows the shared set passed in rather than a
            // constant list of its own.
            mode.CurrentScenarioIncidentRuntimeSet.useConstant = false;
            mode.CurrentScenarioIncidentRuntimeSet.variable = scenario;
            return mode;
        }

        protected static CampaignMission Mission(string title, float score = 0, params Incident[] incidents)
        {
            var mission = Asset<CampaignMission>(title);
            mission.GUID = title;
            mission.Title.value = title;
            mission.Score.value = score;
            Set(mission, "campaignMissionIncidentRuntimeSet", Incidents(incidents));
            return mission;
        }

        /// <summary>A set item whose requirements are (mission, minimum score) pairs.</summary>
        protected static CampaignSetItem Item(CampaignMission mission, params (CampaignMission mission, float min)[] requirements)
        {
            var item = EngineHost.Create<CampaignSetItem>();
            item.Mission.value = mission;
            // The item's score is copied from the mission once, here; a later change to the
            // mission's score does not reach the item through this helper.
            item.Score.value = mission.Score.value;
            foreach (var (m, min) in requirements)
            {
                var requirement = EngineHost.Create<CampaignSetItemUnlockRequirement>();
                requirement.Mission.value = m;
                requirement.MinMissionScore.value = min;
                item.UnlockRequirements.Add(requirement);
            }
            return item;
        }

        protected static CampaignSet Campaign(string guid, params CampaignSetItem[] items)
        {
            var set = Asset<CampaignSet>(guid);
            set.GUID = guid;
            set.Missions.AddRange(items);
            return set;
        }
    }
}
