/*
 * Tests for the game mode layer: choosing a mode by its type, loading a campaign mission, quick
 * play draws or a custom selection into the shared scenario set, keeping campaign grades and
 * unlocks, the campaign variable wrappers, the deprecated loops and the type conditions. Each test
 * builds its assets with the scene helpers, calls one public entry point, and then reads the
 * shared variables and the engine log. Failure paths are checked by the message they log.
 */
using System;
using System.Collections.Generic;
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using LANREVAN.GameModes.CustomPlay;
using LANREVAN.GameModes.QuickPlay;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using Xunit;

namespace Tests.GameModes
{
    public class GameModeTests : GameModeScene
    {
        [Fact]
        public void SystemSetsUpTheFirstModeOfTheTypeAndRecordsItAsCurrent()
        {
            // The scenario starts with a stale incident, so the assertions show that a setup
            // replaces the set's contents instead of appending to them.
            var scenario = Incidents(Incident("old"));
            var campaignType = Asset<GameModeType>("campaign");
            var customType = Asset<GameModeType>("custom");
            var fire = Incident("fire");
            var custom = Mode<CustomPlayGameMode>(customType, scenario);
            Set(custom, "currentSelectedCustomPlayIncidentsRuntimeSet", Incidents(fire));
            // A second mode of the same type, listed after custom; only custom's selection (fire),
            // not flood, may reach the scenario.
            var second = Mode<CustomPlayGameMode>(customType, scenario);
            Set(second, "currentSelectedCustomPlayIncidentsRuntimeSet", Incidents(Incident("flood")));
            var system = Asset<GameModeSystem>();
            // List order matters: the campaign mode comes first, so the lookup must skip a mode of
            // another type and then stop at the first custom mode.
            foreach (var mode in new GameMode[] { Mode<CampaignGameMode>(campaignType, scenario), custom, second })
                Get<List<GameModeReference>>(system, "gameModes").Add(new GameModeReference { constantValue = mode });
            var current = Shared<GameMode, GameModeVariable>(system, "currentGameMode");

            system.SetupGameMode(customType);

            Assert.Same(custom, current.value);
            Assert.Equal(new[] { fire }, scenario.GetItems());

            // An unknown type logs the message below and changes nothing: the current mode and the
            // scenario keep what the previous setup left.
            system.SetupGameMode(Asset<GameModeType>("training"));
            Assert.True(Logged("Setup game mode failed training (LANREVAN.GameModes.GameModeType) was not found in the game modes list"));
            Assert.Same(custom, current.value);
            Assert.Equal(new[] { fire }, scenario.GetItems());
        }

        [Fact]
        public void CampaignSetupLoadsTheCurrentMissionsIncidentsAndRaisesItsSetup()
        {
            var scenario = Incidents(Incident("old"));
            var mode = Mode<CampaignGameMode>(Asset<GameModeType>(), scenario);
            var current = Shared<CampaignMission, CampaignMissionVariable>(mode, "currentCampaignMission");
            var fire = Incident("fire");
            var flood = Incident("flood");
            // The mission's fire and flood should replace the stale incident, in the mission's
            // order.
            current.value = Mission("harbour", 0, fire, flood);
            var setUp = Count(current.value.OnSetup);
            var chosen = Asset<GameModeVariable>();
            chosen.value = mode;

            // Setup goes through the GameModeVariable, which reaches the campaign mode it holds.
            chosen.Setup();

            Assert.Equal(new[] { fire, flood }, scenario.GetItems());
            Assert.Equal(1, setUp());
            // Only plain log entries may appear; a warning or an error would mean a failure path
            // was taken.
            Assert.Empty(EngineHost.Logs.FindAll(l => l.type != LogType.Log));

            // A mission without incidents still raises its setup, and the empty scenario is reported.
            current.value = Mission("empty");
            // Clearing the private field gives a mission with no runtime set at all, not an empty
            // one.
            Set(current.value, "campaignMissionIncidentRuntimeSet", null);
            var emptySetUp = Count(current.value.OnSetup);
            mode.Setup();
            // The scenario is still emptied and both messages are logged, yet OnSetup is raised
            // once, as for a full mission.
            Assert.Empty(scenario.GetItems());
            Assert.True(Logged("No runtimeset assigned") && Logged("No incidents added to the incident runtimeset"));
            Assert.Equal(1, emptySetUp());
        }

        [Fact]
        public void CampaignKeepsTheBestGradeAndScoresDecideUnlocksUntilReset()
        {
            var harbour = Mission("harbour");
            var tower = Mission("tower");
            var first = Item(harbour);
            // tower unlocks once harbour has scored at least 7.
            var second = Item(tower, (harbour, 7));
            var set = Campaign("set", first, second);
            var mode = Mode<CampaignGameMode>(Asset<GameModeType>(), Incidents());
            Shared<CampaignSet, CampaignSetVariable>(mode, "campaignSet").value = set;
            Shared<CampaignMission, CampaignMissionVariable>(mode, "currentCampaignMission").value = harbour;
            var campaign = Asset<CampaignVariable>();
            campaign.value = mode;
            var grade = Asset<FloatVariable>();

            // Worked sequence: 6.5 is below 7, so tower stays locked; 7 meets it exactly, so the
            // minimum is inclusive; the later 5 is below the stored 7 and is dropped, keeping the
            // best grade on both the mission and its set item.
            grade.value = 6.5f;
            // The CampaignVariable overload takes a FloatVariable and the mode's own overload a
            // float; the test mixes them and expects the same bookkeeping from both.
            campaign.StoreCampaignGrade(grade);
            Assert.Equal((6.5f, 6.5f, false), (harbour.Score.value, first.Score.value, second.Unlocked));
            mode.StoreCampaignGrade(7f);
            Assert.Equal((7f, 7f, true), (harbour.Score.value, first.Score.value, second.Unlocked));
            campaign.StoreCampaignGrade(5f);
            Assert.Equal((7f, 7f, true), (harbour.Score.value, first.Score.value, second.Unlocked));

            var sets = Asset<CampaignSetVariable>();
            sets.value = set;
            // A reset zeroes every mission and item score, which locks tower again; harbour's item
            // has no requirements and stays unlocked.
            sets.ResetCampaignSet();
            Assert.Equal((0f, 0f, false), (harbour.Score.value, first.Score.value, second.Unlocked));
            Assert.True(first.Unlocked);

            // A mission outside the set keeps its own grade, and the set is reported.
            var outside = Mission("outside");
            // outside is not an item of the set: its own score still takes the 4, but the set
            // cannot be updated and the message below is logged.
            Shared<CampaignMission, CampaignMissionVariable>(mode, "currentCampaignMission").value = outside;
            mode.StoreCampaignGrade(4f);
            Assert.Equal(4f, outside.Score.value);
            Assert.True(Logged("Cant save to campaignSet, mission not found"));
        }

        [Fact]
        public void QuickPlayAddsTheConfiguredAmountOfDistinctIncidentsPerList()
        {
            var easy = Asset<QuickPlayDifficultyType>("easy");
            var hard = Asset<QuickPlayDifficultyType>("hard");
            var fires = Incidents(Incident("kitchen"), Incident("garage"), Incident("attic"));
            var floods = Incidents(Incident("cellar"), Incident("street"));
            var scenario = Incidents(Incident("old"));
            var mode = Mode<QuickPlayGameMode>(Asset<GameModeType>(), scenario);
            var difficulty = Shared<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>(mode, "currentDifficulty");
            var quickPlay = Asset<QuickPlaySet>();
            mode.quickPlaySet.value = quickPlay;
            // List makes an entry that draws amount incidents from the given set; Setting adds one
            // difficulty entry with its lists to the quick play set.
            QuickPlayListAmount List(IncidentRuntimeSet set, int amount)
            {
                var list = EngineHost.Create<QuickPlayListAmount>();
                list.incidentRuntimeSet.useConstant = false;
                list.incidentRuntimeSet.variable = set;
                list.amount.value = amount;
                return list;
            }
            void Setting(QuickPlayDifficultyType type, params QuickPlayListAmount[] lists)
            {
                var setting = EngineHost.Create<QuickPlayDifficultySetting>();
                setting.difficulty = type;
                setting.quickPlayListAmounts.AddRange(lists);
                quickPlay.Items.Add(setting);
            }
            Setting(easy, List(fires, 1));
            // Two settings share the hard difficulty; the five items checked below show that both
            // are applied in the order added: 3 fires, 1 flood, then the other flood.
            Setting(hard, List(fires, 3), List(floods, 1));
            Setting(hard, List(floods, 1));

            difficulty.value = easy;
            mode.Setup();
            // Easy asks for one fire, so the scenario holds exactly one item, and it comes from
            // the fires set.
            Assert.Contains(Assert.Single(scenario.GetItems()), fires.GetItems());

            difficulty.value = hard;
            // The draw is random, so ten runs check that it still gives distinct incidents: all
            // three fires in the first three slots, both floods in the last two, and the stale
            // incident gone.
            for (int run = 0; run < 10; run++)
            {
                mode.Setup();
                var picked = scenario.GetItems();
                Assert.Equal(5, picked.Count);
                Assert.Equal(new HashSet<Incident>(fires.GetItems()), new HashSet<Incident>(picked.GetRange(0, 3)));
                Assert.Equal(new HashSet<Incident>(floods.GetItems()), new HashSet<Incident>(picked.GetRange(3, 2)));
            }
            Assert.Empty(EngineHost.Errors);

            // A list asked for more than it holds stops the whole setup; a list whose incidents are all in already adds none.
            Setting(hard, List(floods, 3));
            mode.Setup();
            Assert.Equal(5, scenario.itemsCount);
            Assert.Contains(EngineHost.Errors, e => e.Contains("Cant add quick play incidents for hard"));
            // Index 3 is the setting just added; its replacement asks for 2 floods, which the set
            // holds, but the earlier hard settings have already drawn both, so no more can be
            // added and that error is logged instead.
            quickPlay.Items.RemoveAt(3);
            Setting(hard, List(floods, 2));
            mode.Setup();
            Assert.Equal(5, scenario.itemsCount);
            Assert.Contains(EngineHost.Errors, e => e.Contains("Can't add more incidents from"));
        }
    
        [Fact]
        public void CampaignVariablesWorkOutUnlocksAndSetTheVideoMissionsScore()
        {
            // harbour starts at 7, one short of the 8 that the tower item requires, so GetUnlocked
            // writes false.
            var harbour = Mission("harbour", 7);
            var tower = Asset<CampaignVideoMission>("tower");
            var item = Item(tower, (harbour, 8));
            var flag = Asset<BoolVariable>();
            var mission = Asset<CampaignMissionVariable>();

            var items = Asset<CampaignSetItemVariable>();
            items.value = item;
            items.GetUnlocked(flag);
            Assert.False(flag.value);

            var requirement = Asset<CampaignUnlockRequirementVariable>();
            requirement.value = item.UnlockRequirements[0];
            // Raising harbour to exactly 8 meets the requirement, so this minimum is inclusive as
            // well.
            harbour.Score.value = 8;
            requirement.GetRequirementMet(flag);
            Assert.True(flag.value);

            var video = Asset<CampaignVideoMissionVariable>();
            // While the mission variable is empty, the video variable stays null.
            video.SetAsNormalMission(mission);
            Assert.Null(video.value);
            // tower is a CampaignVideoMission, so the plain mission variable holding it converts,
            // and SetScore then writes to that same asset.
            mission.value = tower;
            video.SetAsNormalMission(mission);
            video.SetScore(9.5f);
            Assert.Equal((tower, 9.5f), (video.value, tower.Score.value));
        }

        [Fact]
        public void VideoMissionVariableGivenAPlainMissionLogsAndKeepsItsValue()
        {
            var tower = Asset<CampaignVideoMission>("tower");
            var video = Asset<CampaignVideoMissionVariable>();
            video.value = tower;
            var mission = Asset<CampaignMissionVariable>();
            mission.value = Mission("harbour");

            // harbour is a plain CampaignMission, so the conversion fails: the message is logged
            // and the video variable keeps tower.
            video.SetAsNormalMission(mission);
            Assert.Same(tower, video.value);
            Assert.True(Logged("Cant convert"));
        }

        [Fact]
        public void DeprecatedCampaignLoopsVisitEveryItemOfTheirSet()
        {
            var harbour = Mission("harbour");
            var items = Asset<CampaignSetItemRuntimeSet>();
            items.SetItems(new List<CampaignSetItem> { Item(harbour), Item(Mission("tower"), (harbour, 5)) });
            var requirements = Asset<CampaignUnlockRequirementRuntimeSet>();
            requirements.SetItems(items.GetItems()[1].UnlockRequirements);
            var seen = new List<string>();
            // Visit hooks a loop's onItem event to record the name of the loop's shared
            // currentItem each time the event fires.
            void Visit<T, VarT>(object loop, Func<T, string> name) where VarT : Variable<T, VarT>
            {
                var current = Shared<T, VarT>(loop, "currentItem");
                Get<UnityEvent>(loop, "onItem").AddListener(() => seen.Add(name(current.value)));
            }

            // The item loop reads its set from the private targetRuntimeSet field and runs with no
            // argument; the requirement loop below takes its set as the argument.
            var old = Add<LANREVAN.Depricated.ForEachCampaignSetItem>("old items", l => Set(l, "targetRuntimeSet", items));
            Visit<CampaignSetItem, CampaignSetItemVariable>(old, i => i.Mission.value.name);
            old.OnForEach();
            var oldRequirements = Add<LANREVAN.Depricated.ForEachCampaignUnlockRequirement>("old requirements");
            Visit<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable>(oldRequirements, r => "needs " + r.Mission.value.name);
            oldRequirements.OnForEach(requirements);
            // Items come in set order, then tower's single requirement, named after the mission it
            // needs.
            Assert.Equal(new[] { "harbour", "tower", "needs harbour" }, seen);
        }

        [Fact]
        public void GameModeConditionsAreMetWhenReferenceAndValueAreTheSameAsset()
        {
            var chosen = Asset<GameModeTypeVariable>();
            var campaign = Asset<GameModeType>("campaign");
            var training = Asset<CampaignMissionType>("training");
            var hard = Asset<QuickPlayDifficultyType>("hard");
            // isCampaign compares a variable that is still unset with campaign, so it fails on the
            // first raise.
            var isCampaign = Asset<GameModeTypeCondition>();
            Set(isCampaign, "variableRefrence", chosen);
            Set(isCampaign, "value", campaign);
            // isTraining compares the training asset with itself through the refrence field and is
            // met from the start.
            var isTraining = Asset<CampaignMissionTypeCondition>();
            Set(isTraining, "refrence", training);
            Set(isTraining, "value", training);
            // isHard compares easy with hard and fails until a variableRefrence holding hard is
            // set.
            var isHard = Asset<QuickPlayDifficultyTypeCondition>();
            Set(isHard, "refrence", Asset<QuickPlayDifficultyType>("easy"));
            Set(isHard, "value", hard);
            var raised = Asset<ConditionsGameEvent>();
            var met = new List<string>();
            // Each condition sits in its own ConditionEvent, so one that fails does not stop the
            // others from calling their listener; met records the ones that fired, in list order.
            foreach (var condition in new ConditionBase[] { isCampaign, isTraining, isHard })
            {
                var slot = EngineHost.Create<Condition>();
                slot.conditionVariable = condition;
                var e = EngineHost.Create<ConditionEvent>();
                Get<List<Condition>>(e, "conditions").Add(slot);
                Get<UnityEvent>(e, "OnConditionsAreMet").AddListener(() => met.Add(condition.GetType().Name));
                Get<List<ConditionEvent>>(raised, "conditions").Add(e);
            }

            raised.Raise();
            Assert.Equal(new[] { "CampaignMissionTypeCondition" }, met);
            chosen.value = campaign;
            // refrence still holds easy, yet the condition is now met, so a variableRefrence that
            // is set is compared in place of refrence.
            Set(isHard, "variableRefrence", Asset<QuickPlayDifficultyTypeVariable>());
            Get<QuickPlayDifficultyTypeVariable>(isHard, "variableRefrence").value = hard;
            met.Clear();
            raised.Raise();
            Assert.Equal(new[] { "GameModeTypeCondition", "CampaignMissionTypeCondition", "QuickPlayDifficultyTypeCondition" }, met);
        }
    }
}
