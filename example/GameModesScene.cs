using System;
using System.Collections.Generic;
using System.Linq;
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using LANREVAN.GameModes.CustomPlay;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>Game modes: a game mode chosen by its type fills the scenario that the incident system then runs.</summary>
    public static class GameModesScene
    {
        public static bool Run()
        {
            // The scenario every game mode fills, and the variables the menus and the modes share.
            var scenario = Asset<IncidentRuntimeSet>("Current Scenario Incidents");
            var currentGameMode = Asset<GameModeVariable>("Current Game Mode");
            var currentMission = Asset<CampaignMissionVariable>("Current Campaign Mission");

            // A campaign mission with two incidents of one goal each, completed by its condition event once the player acts.
            var alarmRaised = Asset<BoolVariable>("Alarm Raised");
            var raiseAlarm = Asset<IncidentGoal>("Raise The Alarm");
            raiseAlarm.Title.value = "Raise the alarm";
            IncidentsScene.CompleteWhen(raiseAlarm, alarmRaised);
            var valveClosed = Asset<BoolVariable>("Valve Closed");
            var closeValve = Asset<IncidentGoal>("Close The Valve");
            closeValve.Title.value = "Close the main valve";
            IncidentsScene.CompleteWhen(closeValve, valveClosed);
            var missionIncidents = Asset<IncidentRuntimeSet>("Home Safety Incidents");
            foreach (var (name, goal) in new[] { ("Attic fire", raiseAlarm), ("Flooded cellar", closeValve) })
            {
                var incident = Asset<Incident>(name);
                incident.IncidentName.value = name;
                incident.Goals.Add(goal);
                missionIncidents.Add(incident);
            }
            var mission = Asset<CampaignMission>("Home Safety");
            mission.Title.value = "Home safety";
            EngineHost.SetField(mission, "campaignMissionIncidentRuntimeSet", missionIncidents);
            mission.OnSetup.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Mission '{mission.Title.value}' is set up; the scenario holds {string.Join(", ", scenario.GetItems().Select(i => i.IncidentName.value))}"));

            // Two game modes, each of its own type, in the game mode system.
            var campaignType = Asset<GameModeType>("Campaign");
            var customPlayType = Asset<GameModeType>("Custom Play");
            var campaign = Mode<CampaignGameMode>("Campaign Game Mode", campaignType, scenario);
            Link(campaign, "currentCampaignMission", currentMission);
            var customPlay = Mode<CustomPlayGameMode>("Custom Play Game Mode", customPlayType, scenario);
            EngineHost.SetField(customPlay, "currentSelectedCustomPlayIncidentsRuntimeSet", Asset<IncidentRuntimeSet>("Selected Custom Play Incidents"));
            var system = Asset<GameModeSystem>("Game Mode System");
            var modes = (List<GameModeReference>)EngineHost.GetField(system, "gameModes");
            modes.Add(new GameModeReference { constantValue = customPlay });
            modes.Add(new GameModeReference { constantValue = campaign });
            Link(system, "currentGameMode", currentGameMode);

            // The player picks the mission in the campaign menu, then starts the campaign.
            Console.WriteLine($"[{Time.time:0.00}s] The player picks mission '{mission.Title.value}' and starts '{campaignType.name}'");
            currentMission.value = mission;
            system.SetupGameMode(campaignType);
            Console.WriteLine($"[{Time.time:0.00}s] '{system.name}': current game mode '{currentGameMode.value?.name}'");

            // Once the scenario is set up, the player raises the alarm and closes the valve.
            return IncidentsScene.RunScenario(scenario, () =>
            {
                Console.WriteLine($"[{Time.time:0.00}s] The player raises the alarm and closes the main valve");
                alarmRaised.SetValue(true);
                valveClosed.SetValue(true);
            }) && currentGameMode.value == campaign;
        }

        static T Mode<T>(string name, GameModeType type, IncidentRuntimeSet scenario) where T : GameMode
        {
            var mode = Asset<T>(name);
            EngineHost.SetField(mode, "type", type);
            mode.CurrentScenarioIncidentRuntimeSet.useConstant = false;
            mode.CurrentScenarioIncidentRuntimeSet.variable = scenario;
            return mode;
        }
    }
}
