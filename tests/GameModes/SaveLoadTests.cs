/*
 * Saves game state through a SaveSystem built over one file with chosen save and load utilities,
 * disturbs what was saved, loads it back and checks what returns. Assets come from the
 * GameModeScene helpers and the statically imported SaveSystemTests. SaveAndLoad is handed the
 * step that disturbs the state. The first test also repeats save, change and load by hand, so that
 * it can count the loads that are refused.
 */
using System.Collections.Generic;
using LANREVAN.GameModes;
using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;
using Xunit;
using static Tests.SaveLoad.SaveSystemTests;

namespace Tests.GameModes
{
    public class SaveLoadTests : GameModeScene
    {
        [Fact]
        public void CampaignScoresComeBackAndAChangedCampaignIsRefused()
        {
            var harbour = Mission("harbour");
            var tower = Mission("tower");
            // Tower's item is paired with (harbour, 7), and the test expects tower to be unlocked
            // once harbour holds a score of 8.
            var set = Campaign("set", Item(harbour), Item(tower, (harbour, 7)));
            var progress = Saved<CampaignSetVariable>("progress");
            progress.value = set;
            var mode = Mode<CampaignGameMode>(Asset<GameModeType>(), Incidents());
            mode.CampaignSet.value = set;
            // Harbour is made the current mission, so the grade stored below is expected to land
            // on harbour's score.
            Shared<CampaignMission, CampaignMissionVariable>(mode, "currentCampaignMission").value = harbour;
            var loader = Asset<CampaignSetLoadDataLoadUtility>();
            var mismatch = Count(Get<UnityEvent>(loader, "onMissmatch"));
            // Only progress is written, so the set is reached through the variable that points at
            // it.
            var system = System<SaveSystem>(File("campaign", new[] { progress }, new[] { Asset<CampaignSetSaveDataSaveUtility>() }, new[] { loader }));

            mode.StoreCampaignGrade(8);
            // ResetCampaignSet zeroes scores, as the refused loads below show, so the 8 seen
            // afterwards can only come from the file.
            SaveAndLoad(system, set.ResetCampaignSet);

            // Harbour reads 8 both directly and through the set's first entry, tower stays at 0,
            // and tower is unlocked because 8 is at least the 7 it was paired with.
            Assert.Equal((8f, 8f, 0f, true), (harbour.Score.value, set.Missions[0].Score.value, tower.Score.value, set.Missions[1].Unlocked));
            Assert.Equal(0, mismatch());
            // The load writes into the existing harbour asset rather than replacing the set's
            // reference to it.
            Assert.Same(harbour, set.Missions[0].Mission.value);
            Assert.Empty(EngineHost.Errors);

            // Missions in another order, the variable pointing at another set, a mission added or one taken out: the scores stay.
            system.SaveGame();
            set.ResetCampaignSet();
            // After reversing, the file's order no longer matches the set, so the load is refused:
            // harbour keeps the 0 from the reset and the mismatch count reaches 1.
            set.Missions.Reverse();
            system.LoadGame();
            Assert.Equal((0f, 1), (harbour.Score.value, mismatch()));
            set.Missions.Reverse();
            // Pointing progress at another set gives the second refused load.
            progress.value = Campaign("other", Item(harbour), Item(tower));
            system.LoadGame();
            progress.value = set;
            // A third mission makes the counts differ, which gives the third refusal.
            set.Missions.Add(Item(Mission("attic")));
            system.LoadGame();
            // RemoveRange(1, 2) drops tower and attic and leaves harbour alone, which gives the
            // fourth refusal, hence the 4 below.
            set.Missions.RemoveRange(1, 2);
            system.LoadGame();
            Assert.Equal((0f, 4), (harbour.Score.value, mismatch()));
            Assert.True(Logged("Campaignset data from save file does not match current campaignset data, STOP LOAD"));
        }

        [Fact]
        public void CampaignsAndAVariableSavedInOneFileAllComeBack()
        {
            var harbour = Mission("harbour", 6);
            var tower = Mission("tower", 3);
            var set = Campaign("set", Item(harbour));
            var side = Campaign("side", Item(tower));
            // Side is saved as its own asset, while set is saved only through progress.
            var progress = Saved<CampaignSetVariable>("progress");
            progress.value = set;
            var name = Saved<StringVariable>("name");
            name.value = "Ada";
            // The campaign utility refuses the string, the game mode type utility refuses all three.
            var system = System<SaveSystem>(File("mixed", new ScriptableObjectBase[] { progress, side, name },
                new SaveUtility[] { Asset<CampaignSetSaveDataSaveUtility>(), Asset<GameModeTypeSOVariableValueSaveUtility>() },
                new LoadUtility[] { Asset<StringVariableValueLoadUtility>(), Asset<CampaignSetLoadDataLoadUtility>() }));

            // Both sets are reset and name is overwritten, so all three values asserted afterwards
            // must come back from the single file.
            SaveAndLoad(system, () => { set.ResetCampaignSet(); side.ResetCampaignSet(); name.value = "Bob"; });

            Assert.Equal((6f, 3f, "Ada"), (harbour.Score.value, tower.Score.value, name.value));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ChosenGameModeTypeComesBackOnTheNextRun()
        {
            var campaign = Saved<GameModeType>("campaign");
            var chosen = Saved<GameModeTypeVariable>("chosen");
            chosen.value = campaign;
            var loader = Asset<GameModeTypeVariableValueLoadUtility>();
            var system = System<SaveSystem>(File("mode", new[] { chosen }, new[] { Asset<GameModeTypeSOVariableValueSaveUtility>() }, new[] { loader }));

            // The next run makes the types anew, with new instance IDs.
            SaveAndLoad(system, () =>
            {
                Object.Destroy(campaign);
                // Unity only carries out Object.Destroy at the end of the frame, so a frame is
                // stepped before the asset is recreated.
                EngineHost.Frame();
                campaign = Saved<GameModeType>("campaign");
                // The new campaign is listed second, behind another type, so the loader has to
                // match the saved key rather than take the first candidate.
                Get<GameModeTypeRuntimeSetReference>(loader, "possibleSOs").value = new List<GameModeType> { Saved<GameModeType>("quick play"), campaign };
            });

            Assert.Same(campaign, chosen.value);
            // The stored key is expected to equal the asset name, which survives the new instance
            // IDs.
            Assert.Equal("campaign", chosen.valueGUID);
        }
    }
}
