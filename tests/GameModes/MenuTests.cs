/*
 * Tests for the menu scripts that turn game mode data into UI: the quick play, custom play and
 * campaign menus, and the custom play and campaign description panels. Each menu clones a template
 * element, and the tests count the children of the template's parent, which include the inactive
 * template itself. Tiles and tests share variables: setting a tile up or clicking it writes its
 * title, score or choice into variables the test holds, and events are counted or recorded to
 * check their order. Many counts are read after EngineHost.Frame, since some changes only show a
 * frame later.
 */
using System.Collections.Generic;
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using LANREVAN.GameModes.CustomPlay;
using LANREVAN.GameModes.QuickPlay;
using LANREVAN.GameModesOK.Campaign.UI;
using LANREVAN.GameModesOK.CustomPlay.UI;
using LANREVAN.GameModesOK.QuickPlay.UI;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;
using Xunit;

namespace Tests.GameModes
{
    public class MenuTests : GameModeScene
    {
        /// <summary>
        /// Wraps a mode as the constant value of a reference, the form the menus' private fields
        /// take.
        /// </summary>
        static GameModeReference ModeReference(GameMode mode) => new GameModeReference { constantValue = mode };

        /// <summary>
        /// Adds a score band from start to end to the given event list and returns it.
        /// </summary>
        static OnValueRangeEvent Range(List<OnValueRangeEvent> events, float start, float end)
        {
            var range = EngineHost.Create<OnValueRangeEvent>();
            range.startValue.value = start;
            range.endValue.value = end;
            events.Add(range);
            return range;
        }

        [Fact]
        public void QuickPlayMenuMakesOneElementPerSettingAndAClickChoosesTheModesDifficulty()
        {
            var easy = Asset<QuickPlayDifficultyType>("easy");
            var hard = Asset<QuickPlayDifficultyType>("hard");
            var fire = Incident("fire");
            var mode = Mode<QuickPlayGameMode>(Asset<GameModeType>(), Incidents());
            var difficulty = Shared<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>(mode, "currentDifficulty");
            mode.quickPlaySet.value = Asset<QuickPlaySet>();
            // Two settings, easy asking for 1 and hard for 2; each list holds the shared fire plus
            // a fresh flood.
            foreach (var (type, amount) in new[] { (easy, 1), (hard, 2) })
            {
                var setting = EngineHost.Create<QuickPlayDifficultySetting>();
                setting.difficulty = type;
                setting.title.value = type.name;
                setting.description.value = $"{amount} incidents";
                var list = EngineHost.Create<QuickPlayListAmount>();
                list.incidentRuntimeSet.constantValue.AddRange(new[] { fire, Incident("flood") });
                list.amount.value = amount;
                setting.quickPlayListAmounts.Add(list);
                mode.quickPlaySet.value.Items.Add(setting);
            }
            // The shared variables bound on the template below are the ones every clone then
            // writes to.
            var template = Template<UIMenuQuickPlayElement>(out var tiles);
            Shared<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>(template, "currentDifficultyType", difficulty);
            var title = Shared<string, StringVariable>(template, "currentElementTitle");
            var description = Shared<string, StringVariable>(template, "currentDescription");
            var menu = Add<UIMenuQuickPlay>("menu", m =>
            {
                Set(m, "currentQuickPlayGameMode", ModeReference(mode));
                Set(m, "prefabElement", template);
            });

            menu.Setup();

            var elements = Get<List<UIMenuQuickPlayElement>>(menu, "currentElements");
            // Three children: the inactive template and one clone per setting.
            Assert.Equal(3, tiles.transform.childCount);
            Assert.True(elements.TrueForAll(e => e.gameObject.activeSelf) && !template.gameObject.activeSelf);
            // After Setup the shared variables hold what the last tile wrote, here hard's values.
            Assert.Equal((hard, "hard", "2 incidents"), (difficulty.value, title.value, description.value));
            var clicked = Count(Get<UnityEvent>(elements[0], "onClickOn"));
            var shown = Count(Get<UnityEvent>(elements[1], "onShow"));
            // Clicking easy's tile writes easy back to the mode's difficulty and the title and
            // raises that tile's onClickOn; OnShowElements raises onShow on every tile, counted
            // here on the second.
            elements[0].OnClick(true);
            menu.OnShowElements();
            Assert.Equal((easy, "easy", 1, 1), (difficulty.value, title.value, clicked(), shown()));
            mode.Setup();
            Assert.Single(mode.CurrentScenarioIncidentRuntimeSet.variable.GetItems());

            // Setting up again and letting a frame pass still leaves three children, so old clones
            // do not pile up.
            menu.Setup();
            EngineHost.Frame();
            Assert.Equal(3, tiles.transform.childCount);
        }

        [Fact]
        public void CustomPlayMenuListsThePoolAndTheDescribedSelectionBecomesTheScenario()
        {
            var fire = Incident("fire");
            var flood = Incident("flood");
            var selection = Incidents();
            var scenario = Incidents();
            var mode = Mode<CustomPlayGameMode>(Asset<GameModeType>(), scenario);
            Set(mode, "customPlayIncidentsRuntimeSet", Incidents(fire, flood, Incident("storm")));
            Set(mode, "currentSelectedCustomPlayIncidentsRuntimeSet", selection);
            var template = Template<UIMenuIncidentElement>(out var tiles);
            Set(template, "currentElementGoals", Asset<IncidentGoalRuntimeSet>());
            var clickedIncident = Shared<Incident, IncidentVariable>(template, "currentIncident");
            var menu = Add<UIMenuCustomPlay>("menu", m =>
            {
                Set(m, "currentCustomPlayGameMode", ModeReference(mode));
                Set(m, "prefabCustomPlayElement", template);
                Get<IntReference>(m, "currentMaximumCustomPlayIncidentAmount").value = 2;
            });
            var maximum = Shared<string, StringVariable>(menu, "currentMaximumCustomPlayIncidentAmountText");
            var newSets = Count(Get<UnityEvent>(menu, "onSetupNewSet"));
            var describedTemplate = Template<UIMenuCustomPlayDescriptionElement>(out var described);
            var describedTitle = Shared<string, StringVariable>(describedTemplate, "currentIncidentTitle");
            var description = Add<UIMenuCustomPlayDescription>("description", d => Set(d, "prefabDescriptionElement", describedTemplate));
            var amount = Shared<int, IntVariable>(description, "selectedIncidentsAmount");
            var amountText = Shared<string, StringVariable>(description, "selectedIncidentsAmountText");
            var added = Count(Get<UnityEvent>(description, "onAddedIncident"));
            var removed = Count(Get<UnityEvent>(description, "onRemovedIncident"));

            menu.Setup();

            var elements = Get<List<UIMenuIncidentElement>>(menu, "currentCustomPlayElements");
            // Four children: the template plus one tile per pool incident; the maximum of 2 shows
            // as the text "2", and onSetupNewSet fires once for the first build.
            Assert.Equal((4, "2", 1), (tiles.transform.childCount, maximum.value, newSets()));
            foreach (var element in elements)
            {
                // As the inspector wires a tile: a click adds its incident to the selection and describes it.
                Get<UnityEvent>(element, "onClickOn").AddListener(() => selection.Add(clickedIncident));
                Get<UnityEvent>(element, "onClickOn").AddListener(() => description.SetupIncident(clickedIncident));
            }
            // Clicks go flood, fire, flood: the repeat adds nothing, so the count is 2,
            // onAddedIncident fired twice and the panel holds the template plus two description
            // elements; the shared title reads fire, not flood.
            elements[1].OnClick(true);
            elements[0].OnClick(true);
            elements[1].OnClick(true);
            Assert.Equal((2, "2", 2, 3), (amount.value, amountText.value, added(), described.transform.childCount));
            Assert.Equal("fire", describedTitle.value);
            var shown = Get<List<UIMenuCustomPlayDescriptionElement>>(description, "currentDescriptionElements").ConvertAll(e => Count(Get<UnityEvent>(e, "onShow")));
            // clickedIncident is flood after the last click, so OnShowElement raises onShow on
            // flood's element; OnShowElements then raises it on both, giving 2 and 1.
            description.OnShowElement(clickedIncident);
            description.OnShowElements();
            Assert.Equal((2, 1), (shown[0](), shown[1]()));
            mode.Setup();
            // The mode copies the selection in click order, flood then fire.
            Assert.Equal(new[] { flood, fire }, scenario.GetItems());

            clickedIncident.value = flood;
            description.RemoveIncident(clickedIncident);
            // The second removal finds nothing to remove and raises no event.
            description.RemoveIncident(clickedIncident);
            Assert.Equal((1, "1", 1), (amount.value, amountText.value, removed()));
            // Clearing removes fire, which brings the removed count to 2; after a frame only the
            // template is left in the panel.
            description.ClearIncidents();
            EngineHost.Frame();
            Assert.Equal((0, "0", 2, 1), (amount.value, amountText.value, removed(), described.transform.childCount));

            // The pool has not changed, so the tiles stay.
            menu.Setup();
            EngineHost.Frame();
            Assert.Equal((4, 1), (tiles.transform.childCount, newSets()));
            // By Unity's bool conversion the first tile still exists, so the second Setup did not
            // destroy and rebuild the tiles.
            Assert.True(elements[0]);
        }

        [Fact]
        public void CampaignMenuMakesATilePerMissionWithItsLockAndScoreEventsAndAClickChoosesTheMission()
        {
            // harbour has 8 and no requirement, tower has 0 and needs harbour at 7, attic has 0
            // and needs tower at 5: harbour and tower are unlocked, attic is locked.
            var harbour = Mission("harbour", 8, Incident("fire"));
            var tower = Mission("tower", 0, Incident("flood"));
            var attic = Mission("attic", 0);
            var set = Campaign("set", Item(harbour), Item(tower, (harbour, 7)), Item(attic, (tower, 5)));
            var mode = Mode<CampaignGameMode>(Asset<GameModeType>(), Incidents());
            mode.CampaignSet.value = set;
            var mission = Shared<CampaignMission, CampaignMissionVariable>(mode, "currentCampaignMission");
            var template = Template<UIMenuCampaignElement>(out var list);
            // The template shares the mode's mission variable, so a tile click sets the mission
            // that the mode loads.
            Shared<CampaignMission, CampaignMissionVariable>(template, "currentCampaignMission", mission);
            var title = Shared<string, StringVariable>(template, "currentCampaignElementTitle");
            var scoreText = Shared<string, StringVariable>(template, "currentCampaignElementScoreText");
            var index = Shared<int, IntVariable>(template, "currentCampaignElementIndex");
            var item = Asset<CampaignSetItemVariable>();
            Set(template, "currentCampaignSetItem", item);
            var element = Shared<UIMenuCampaignElement, UIMenuCampaignElementVariable>(template, "currentCampaignElement");
            // Every tile gets setup bands 0-5 and 5-10 and one click band, 8-10.
            Range(Get<List<OnValueRangeEvent>>(template, "unlockedSetupEvents"), 0, 5);
            Range(Get<List<OnValueRangeEvent>>(template, "unlockedSetupEvents"), 5, 10);
            Range(Get<List<OnValueRangeEvent>>(template, "onClickUnlocked"), 8, 10);
            var menu = Add<UIMenuCampaign>("menu", m =>
            {
                Set(m, "currentCampaignGameMode", ModeReference(mode));
                Set(m, "prefabCampaignElement", template);
            });
            var settingUp = Shared<CampaignMission, CampaignMissionVariable>(menu, "currentSetupCampaignMission");
            var started = new List<CampaignMission>();
            Get<UnityEvent>(menu, "onStartSetupCampaignTile").AddListener(() => started.Add(settingUp.value));
            var ended = Count(Get<UnityEvent>(menu, "onEndSetupCampaignTile"));

            menu.Setup();

            var tiles = Get<List<UIMenuCampaignElement>>(menu, "currentCampaignElements");
            // onStartSetupCampaignTile sees each mission in set order through
            // currentSetupCampaignMission, and onEndSetupCampaignTile fires once per tile.
            Assert.Equal(new[] { harbour, tower, attic }, started);
            Assert.Equal((4, 3, false), (list.transform.childCount, ended(), template.gameObject.activeSelf));
            // The shared variables end on the last tile: attic, score text "0", index 3 for the
            // third of three tiles, and that tile itself.
            Assert.Equal(("attic", "0", 3, tiles[2]), (title.value, scoreText.value, index.value, element.value));

            // Each tile's state: locked, or the score bands it is in (both ends inclusive).
            var states = new List<string>();
            foreach (var tile in tiles)
            {
                Get<UnityEvent>(tile, "onSetupLocked").AddListener(() => states.Add(title.value + " locked"));
                foreach (var range in Get<List<OnValueRangeEvent>>(tile, "unlockedSetupEvents"))
                {
                    range.OnInRangeEvent.AddListener(() => states.Add($"{title.value} in {range.startValue.value}-{range.endValue.value}"));
                    range.OnNotInRangeEvent.AddListener(() => states.Add($"{title.value} not in {range.startValue.value}-{range.endValue.value}"));
                }
                // Pointing the shared element at a tile and refreshing it raises that tile's setup
                // events again.
                element.value = tile;
                element.OnRefreshCampaignElement();
            }
            // harbour at 8 is only in 5-10, tower at 0 only in 0-5, and attic, being locked,
            // raises none of its bands.
            Assert.Equal(new[] { "harbour not in 0-5", "harbour in 5-10", "tower in 0-5", "tower not in 5-10", "attic locked" }, states);

            var clicked = new List<string>();
            foreach (var tile in tiles)
            {
                Get<UnityEvent>(tile, "onClickOnEvent").AddListener(() => clicked.Add("on " + mission.value.name));
                Get<UnityEvent>(tile, "onClickLocked").AddListener(() => clicked.Add("locked"));
                Get<List<OnValueRangeEvent>>(tile, "onClickUnlocked")[0].OnInRangeEvent.AddListener(() => clicked.Add("top band"));
                Get<List<OnValueRangeEvent>>(tile, "onClickUnlocked")[0].OnNotInRangeEvent.AddListener(() => clicked.Add("lower band"));
            }
            // Clicks go in reverse order: each tile raises onClickOnEvent with its mission already
            // chosen, even the locked attic, then either onClickLocked or the 8-10 band, which
            // tower's 0 misses and harbour's 8 hits at its start.
            tiles[2].OnClick(true);
            tiles[1].OnClick(true);
            tiles[0].OnClick(true);
            Assert.Equal(new[] { "on attic", "locked", "on tower", "lower band", "on harbour", "top band" }, clicked);
            // The last click leaves harbour, its set item and its tile in the shared variables,
            // with the score text in the "0.0" form, unlike the plain "0" written at setup.
            Assert.Equal((harbour, set.Missions[0], tiles[0]), (mission.value, item.value, element.value));
            Assert.Equal(("harbour", 8f.ToString("0.0")), (title.value, scoreText.value));
            mode.Setup();
            Assert.Equal(harbour.CampaignMissionIncidentRuntimeSet.GetItems(), mode.CurrentScenarioIncidentRuntimeSet.value);

            // The same set is not rebuilt unless the menu is told to reset.
            menu.Setup();
            Assert.Equal(3, ended());
            // A reset makes Setup rebuild: three more end events, four children once a frame has
            // passed, and the flag set back to false.
            menu.SetResetCampaignMenuValue(true);
            menu.Setup();
            EngineHost.Frame();
            Assert.Equal((6, 4, false), (ended(), list.transform.childCount, Get<BoolReference>(menu, "resetCampaignMenu").value));
        }

        [Fact]
        public void MissionDescriptionListsTheRequirementsOneFrameLater()
        {
            var harbour = Mission("harbour", 8);
            var tower = Mission("tower", 4);
            var template = Template<UIMenuCampaignDescriptionElement>(out var list);
            var title = Shared<string, StringVariable>(template, "currentRequirementMissionTitle");
            var minimum = Shared<string, StringVariable>(template, "currentRequirementMissionScoreText");
            var description = Add<UIMenuCampaignDescription>("description", d => Set(d, "prefabDescriptionElement", template));
            var met = Count(Get<UnityEvent>(description, "onRequirementsMet"));
            var notMet = Count(Get<UnityEvent>(description, "onRequirementsNotMet"));
            var item = Asset<CampaignSetItemVariable>();
            // attic needs harbour at 8, which is met because harbour has 8, and tower at 5, which
            // is not met because tower has 4.
            item.value = Item(Mission("attic"), (harbour, 8), (tower, 5));

            description.SetupMission(item);
            // Right after SetupMission only the template is there and no event has fired; the
            // elements and the verdict come with the next frame.
            Assert.Equal((1, 0), (list.transform.childCount, notMet()));
            EngineHost.Frame();
            // One requirement fails, so onRequirementsNotMet fires once and onRequirementsMet not
            // at all; the shared texts hold the last requirement, tower at 5.
            Assert.Equal((3, 0, 1), (list.transform.childCount, met(), notMet()));
            Assert.Equal(("tower", "5"), (title.value, minimum.value));
            Assert.False(template.gameObject.activeSelf);

            // Describing the same item again still leaves three children and raises no second
            // not-met event.
            description.SetupMission(item);
            EngineHost.Frame();
            Assert.Equal((3, 1), (list.transform.childCount, notMet()));

            // tower's item needs only harbour at 8, which is met: after two frames the panel holds
            // the template plus one element, and onRequirementsMet has fired.
            item.value = Item(tower, (harbour, 8));
            description.SetupMission(item);
            EngineHost.Frame();
            EngineHost.Frame();
            Assert.Equal((2, 1, 1), (list.transform.childCount, met(), notMet()));
            Assert.Equal("harbour", title.value);
        }
    }
}
