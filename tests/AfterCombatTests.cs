using System.IO;
using System.Linq;
using Backend;
using Characters;
using Map;
using Modules;
using Xunit;
using Object = UnityEngine.Object;

namespace IgnitedSteel.Tests
{
    /// <summary>After a combat and at the run's end: perks, pilot join, rewards, garage, run end, dialogs, save and continue.</summary>
    public class AfterCombatTests
    {
        /// <summary>
        /// Read anew each time: continuing builds a new run manager, so a cached one would be the
        /// run from before the restart.
        /// </summary>
        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        /// <summary>
        /// Throws if no starting node is a combat.
        /// </summary>
        private static RunNodeEntity FirstCombat => Object.FindObjectOfType<MapGeneratorBehaviour>().startingNodes.Select(n => n.MyEntity)
            .First(n => n.myRunNodeType is RunNodeTypeCombat);

        /// <summary>
        /// Valid only while the current node is a combat; any other node type fails the cast.
        /// </summary>
        private static ModuleEntity FirstReward => ((RunNodeTypeCombat)Run.currentNodeEntity.myRunNodeType).modulesList[0];

        /// <summary>
        /// Compares ids, health and equipped modules rather than references, since a continued run
        /// holds new objects.
        /// </summary>
        private static string Describe(MechaEntity m) =>
            $"{m.iD} {m.EquippedPilot.ID} {m.CurrentHealth} {m.equippedWeaponEntity.ID} {m.equippedAbilityEntity.ID} {m.equippedCoreModuleEntity.ID}";

        // A new run (seed 1) saved by the game's own call as prepared; the game started again and the run continued.
        private static Play ContinueSeed1Run(StarMapTests.Preparation prepare)
        {
            var play = new Play().Start(Play.ToHangar).Do("seed 1", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300");
            SaveGameStruct_Run save = Run.Serialize();
            // The save is edited before it is written, so the continued run starts from the
            // prepared state.
            prepare(ref save);
            IgnitedSteelSaves.SaveRunData(save);
            // Restarting the game drops the run held in memory; what continues is only what the
            // file holds.
            return play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton");
        }

        // ... with the run at its act's boss planet, about to land.
        private static Play ContinueAtTheBoss(StarMapTests.Preparation prepare) => ContinueSeed1Run((ref SaveGameStruct_Run save) =>
        {
            save.GuidCurrentNode = Object.FindObjectOfType<MapGeneratorBehaviour>().bossNode.MyEntity.RunNodeGuid.ToString();
            save.CurrentRunManagerState = (uint)RunManagerStates.OnEvent;
            // The caller's changes come after the boss node and state are set, so they can
            // override either.
            prepare(ref save);
        });

        // The mech at (x, z), moved to (mx, mz) if given, fires twice at (tx, tz).
        private static string[] Fire(int x, int z, int tx, int tz, int mx = -1, int mz = -1) => new[] { $"point {x} {z}", "press SelectCharacter", "wait 30" }
            .Concat(mx < 0 ? new string[0] : new[] { $"point {mx} {mz}", "press SelectCharacter", "wait 10" })
            .Concat(new[] { "click AttackModeUI.SelectActionButtonOnPosition 1", $"point {tx} {tz}", "press SelectCharacter", "wait 30", $"point {tx} {tz}",
                "press SelectCharacter", "wait 30", "press ExecuteActions", "wait 400" }).ToArray();

        private const string EndTurn = "click UIManager.OnPressedEndTurnButton";

        // Seed 1's first boss (BossFight1_01, the boss at (6, 2), the mechs placed at (6, 11), (5, 10) and (6, 9)): two turns pass while it
        // comes, then the rifle and the missiles hit it from afar and the light mech's fire monger from (5, 7); it falls in the sixth turn.
        private static readonly string[] DefeatTheFirstBoss = new[] { "wait 700", "point 6 11", "press SelectCharacter", "point 5 10", "press SelectCharacter",
                "point 6 9", "press SelectCharacter", "click UIManager.OnButtonStartGameAfterPlacingUnits", "wait 250", EndTurn, "wait 700", EndTurn, "wait 700" }
            .Concat(Fire(6, 9, 6, 4)).Concat(Fire(6, 11, 6, 4, 6, 10)).Concat(new[] { EndTurn, "wait 1200" })
            .Concat(Fire(6, 10, 6, 5)).Concat(Fire(6, 9, 6, 5)).Concat(Fire(5, 10, 6, 5, 5, 7)).Concat(new[] { EndTurn, "wait 1200" })
            .Concat(Fire(6, 10, 6, 5)).Concat(Fire(6, 9, 6, 5)).Concat(Fire(5, 7, 6, 5)).Concat(new[] { "wait 1200" })
            .Concat(Fire(6, 10, 6, 5)).Concat(Fire(6, 9, 6, 5)).Concat(Fire(5, 7, 6, 5)).ToArray();

        /// <summary>
        /// 12 is the length of "text  Name: ", with its two spaces.
        /// </summary>
        private static string[] OfferedPerks(Play play) => play.Shown.Split('\n').Where(line => line.StartsWith("text  Name: ")).Select(line => line.Substring(12)).ToArray();

        [Fact]
        public void APilotWhoseXpPassesTwoLevelsChoosesAPerkForEachThenTheRewardsCome()
        {
            // The first pilot 10 XP short of level 2; the first planet won.
            var play = ContinueSeed1Run((ref SaveGameStruct_Run save) => save.Mechas[0].Pilot.ExperiencePoints = 290).Do("wait 60", "seed 172").Do(CombatTests.LandOnFirstPlanet)
                .Do(CombatTests.PlaceMechsAndEndTheFirstTurn).Do(CombatTests.KillTheFirstScorpion).Do(CombatTests.KillTheSecondScorpion);

            // Continue waits for the XP: the pilot is level 3 and chooses two of the perks offered, one at a time.
            Assert.Equal("not clickable: VictoryPanelUI.bountyButton", play.Output("click VictoryPanelUI.bountyButton").Trim());
            // "wait 90" lets the XP finish counting; the refused click before it shows Continue
            // waiting for it.
            play.Do("wait 90", "click VictoryPanelUI.bountyButton", "wait 5");
            PilotEntity pilot = Run.currentMechasInRun[0].EquippedPilot;
            Assert.Equal(3, pilot.pilotLevel);
            // Each popup's offers are read before its choice; the second level's popup gets its
            // second perk chosen.
            string first = OfferedPerks(play)[0];
            play.Do("click PilotLevelProgressionPopupBehaviour.OnPerkSelected 0", "wait 5");
            string second = OfferedPerks(play)[1];
            play.Do("click PilotLevelProgressionPopupBehaviour.OnPerkSelected 1", "wait 5");
            // The perks are expected in the order they were chosen.
            Assert.Equal(new[] { first, second }, Enumerable.Range(0, pilot.CountPerks()).Select(i => pilot.GetPerk(i).NameStringId));
            Assert.True(Run.currentMechasInRun[0].HasHackerPerk);
            Assert.NotNull(Object.FindObjectOfType<UIRewardBehaviour>());
        }

        [Fact]
        public void AtTheActsEndAPilotOfTheActsLevelJoinsInTheMechChosenOrIsRefused()
        {
            // The boss beaten, its achievements seen, the victory panel left: refused, the pilots stay.
            string[] toTheOffer = { "press UIAccept", "wait 300", "press UIAccept", "wait 10", "press UIAccept", "wait 300", "click VictoryPanelUI.bountyButton", "wait 5" };
            ContinueAtTheBoss((ref SaveGameStruct_Run save) => { }).Do(DefeatTheFirstBoss).Do(toTheOffer).Do("click PilotJoinRequestPopupBehaviour._dismissButton", "wait 5");
            Assert.All(Run.currentMechasInRun, m => Assert.Equal("pilot_Generic", m.EquippedPilot.ID));
            Assert.NotNull(Object.FindObjectOfType<UIRewardBehaviour>());

            // Three pilots at level 2, a perk each; the second takes the third mech's place.
            var play = ContinueAtTheBoss((ref SaveGameStruct_Run save) => { }).Do(DefeatTheFirstBoss).Do(toTheOffer);
            string[] shown = play.Shown.Split('\n');
            // 22 is the length of "text  _textPilotName: ", with its two spaces.
            string[] names = shown.Where(line => line.StartsWith("text  _textPilotName: ")).Select(line => line.Substring(22)).ToArray();
            Assert.Equal(3, names.Length);
            // Every candidate is shown at level 2.
            Assert.Equal(3, shown.Count(line => line == "text  _textPilotLevel: Lvl 2"));
            var pilots = Run.currentMechasInRun.Select(m => m.EquippedPilot).ToList();
            // Indexes count from zero: the second candidate, then the third mech's replace button.
            play.Do("click PilotJoinRequestSelectButton#1.OnButtonClick", "click PilotJoinRequestReplaceButton#2._selectButton", "wait 5");
            PilotEntity joined = Run.currentMechasInRun[2].EquippedPilot;
            Assert.Equal((names[1], 2, 1), (joined.currentPilotName, joined.pilotLevel, joined.CountPerks()));
            // The first two mechs keep their pilots.
            Assert.Equal(pilots.Take(2), Run.currentMechasInRun.Take(2).Select(m => m.EquippedPilot));
            Assert.NotNull(Object.FindObjectOfType<UIRewardBehaviour>());
        }

        [Fact]
        public void TheFinalBossBeatenTheFinalDialogEndsInTheWinScreen()
        {
            // The first act made the run's last; its boss beaten, the achievements seen.
            var play = ContinueAtTheBoss((ref SaveGameStruct_Run save) => save.MaxActs = 0).Do(DefeatTheFirstBoss).Do("wait 300");
            Assert.Contains("textDialogObject: <#56DFE8>EN_Boss3_name: </color>EndDial1A", play.Shown);
            // Each of the nine lines takes two presses: one finishes the typing, one goes on.
            for (int line = 0; line < 9; line++)
                play.Do("press UIAccept", "wait 2", "press UIAccept", "wait 2");
            Assert.Null(Object.FindObjectOfType<DialogBehaviour>());
            Assert.Contains("prefab_RunEndMenuBehaviourWin(Clone) [RunEndMenuBehaviour]", play.Shown);
            Assert.Contains("statusText: victory_title", play.Shown);
            Assert.True(MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasCompletedTheFullGameOnce);
            // The won run's save is deleted.
            Assert.False(File.Exists(Path.Combine(play.DataPath, "savedata", "Main", "Run.mbsave")));
        }

        [Fact]
        public void TheChosenRewardGoesToTheInventoryAndWithTheInventoryFullItReplacesTheModuleChosenToGo()
        {
            var play = new Play();
            var run = RunMapTests.Deploy(play);
            RunNodeEntity combat = FirstCombat;
            StarMapTests.ContinueToReward(play, run, combat);
            ModuleEntity reward = FirstReward;
            play.Do("click UIRewardBehaviour.OnConfirmedButton");
            Assert.True(Run.currentInventory.TryFindByGuid(reward.ModuleGuid, out _));

            // Five modules of its kind already: the substitution menu asks which one goes.
            while (!run.currentInventory.CheckIfFullInventory(reward))
                run.currentInventory.AddEquipment(reward is CoreModuleEntity ? CoreModuleEntity.NewInstance(reward.ID) : AttackModuleEntity.NewInstance(reward.ID));
            // With that kind full, a second reward from the same combat opens the substitution
            // menu; the reward is read again since it is a new offer.
            StarMapTests.ContinueToReward(play, run, combat);
            reward = FirstReward;
            play.Do("click UIRewardBehaviour.OnConfirmedButton", "click SubstitutionModule#0.OnButtonPressed");
            // Read before the confirm, which takes this module out of the inventory.
            ModuleEntity replaced = Object.FindObjectOfType<SubstitutionModule>().moduleEntity;
            play.Do("click ModuleSubstitutionBehaviourMenu.ShowOrHideConfirmChangeModulePanel True", "click ModuleSubstitutionBehaviourMenu.confirmButton", "wait 5");
            Assert.False(Run.currentInventory.TryFindByGuid(replaced.ModuleGuid, out _));
            Assert.True(Run.currentInventory.TryFindByGuid(reward.ModuleGuid, out _));
            Assert.NotNull(Object.FindObjectOfType<RunManagerBehaviour>());
        }

        [Fact]
        public void PilotsSwapInTheGarageAModuleEquippedThereIsOnTheMechAndLeavingSavesAndReturnsToTheMap()
        {
            var play = new Play();
            StarMapTests.ContinueToReward(play, RunMapTests.Deploy(play), FirstCombat);
            play.Do("click UIRewardBehaviour.OnConfirmedButton", "wait 150", "click RunUIManager.EnterGarage");

            // The pilot swap popup: the first mech's pilot changes places with the third's.
            var pilots = Run.currentMechasInRun.Select(m => m.EquippedPilot).ToList();
            // "#2" is the third mech; the swap leaves the second mech's pilot in place.
            play.Do("click GarageMenuBehaviour._btnSwapPilot", "click MechaPilotSwapButton#2._selectButton");
            Assert.Equal(new[] { pilots[2], pilots[1], pilots[0] }, Run.currentMechasInRun.Select(m => m.EquippedPilot));

            // The three mechs' weapons, then the inventory's: the reward, compared with the equipped one, then equipped.
            play.Do("click GarageMenuBehaviour.OnModulesButtonClicked 0");
            // Indexes 0 to 2 are the three mechs' equipped weapons, so 3 is the first one from the
            // inventory.
            ModuleEntity weapon = Object.FindObjectsOfType<SelectModule>()[3].moduleEntity;
            play.Do("click SelectModule#3.OnButtonPressed", "click GarageMenuBehaviour.OnEquipButtonClicked");
            MechaEntity mecha = Run.currentMechasInRun[0];
            Assert.Same(weapon, mecha.equippedWeaponEntity);
            // The stats panel shows the mech's movement cost after the change.
            Assert.Contains($"mechaStat3Text: <size=80%><sprite=2></size>{mecha.MovementActionPointsCost}", play.Shown);

            // Leaving the garage saves the run and returns to node selection.
            play.Do("press UIBack", "wait 5");
            Assert.Equal(RunManagerStates.SelectingNode, Run.runManagerState);
            Assert.NotNull(Object.FindObjectOfType<RunUIManager>());

            // Leaving saved the run: continued, the mech keeps the module.
            play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            // Compared by guid, since the continued run holds new module objects.
            Assert.Equal(weapon.ModuleGuid, Run.currentMechasInRun[0].equippedWeaponEntity.ModuleGuid);
        }

        [Fact]
        public void ALostRunShowsTheFirstDeathDialogOverTheLoseScreenAndEndsTheRunsSaves()
        {
            // Seed 1's first planet: its eight turns pass with its enemies alive.
            var play = new Play().Start(Play.ToHangar).Do("seed 1", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300")
                .Do(CombatTests.LandOnFirstPlanet).Do(CombatTests.PlaceMechsAndEndTheFirstTurn);
            // Turns 2 to 8, seven end turns; the first turn ended in PlaceMechsAndEndTheFirstTurn.
            for (int turn = 2; turn <= 8; turn++)
                play.Do("click UIManager.OnPressedEndTurnButton", "wait 500");
            // The first run lost: its achievement's popup, then the lose screen.
            play.Do("press UIAccept", "wait 300");
            Assert.True(IgnitedSteelAchievements.IsUnlocked("ach_firstRunLost_ID"));
            Assert.Contains("statusText: defeat_title", play.Shown);
            Assert.Contains("FirstDeathDial1B", play.Shown);

            // Each line typed, then shown whole, then the next; after the eighth the dialog closes over the lose screen.
            for (int line = 0; line < 9; line++)
                play.Do("press UIAccept", "wait 2", "press UIAccept", "wait 2");
            Assert.Null(Object.FindObjectOfType<DialogBehaviour>());
            // A lost run's save is deleted.
            Assert.False(File.Exists(Path.Combine(play.DataPath, "savedata", "Main", "Run.mbsave")));
            Assert.True(play.WroteStats("runStats1.xml"));

            // Its unlocks, then a new run's hangar; the General save keeps that the first run was played.
            play.Do("click RunEndMenuBehaviour.OnLoadHUBButton", "click RunEndMenuBehaviour.OnLoadHUBButton", "wait 5");
            // The first click shows the unlocks, the second goes on to the hangar.
            Assert.NotNull(Object.FindObjectOfType<InitialEquipmentSelectionMenuBehaviour>());
            play.Start(StarMapTests.ToMainMenu);
            Assert.True(MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedTheFirstRun);
            // Without a run save the menu offers no continue.
            Assert.DoesNotContain("continueGameButton", play.Shown);
        }

        [Fact]
        public void ContinueRestoresTheSavedNodeMoneyAndMechsAndAnUnreadableSaveLeavesTheMenu()
        {
            var play = new Play();
            StarMapTests.ContinueFromReward(play, RunMapTests.Deploy(play), FirstCombat, (ref SaveGameStruct_Run save) => save.Inventory.CurrentRunCurrency = 1234);

            // The map saved the run when it opened the next planets; the game starts again and continues it.
            RunManagerEntity saved = Run;
            play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            // A new object, so the values checked below came from the file.
            Assert.NotSame(saved, Run);
            Assert.Equal(saved.currentNodeEntity.RunNodeGuid, Run.currentNodeEntity.RunNodeGuid);
            Assert.Equal(1234, Run.currentInventory.currentRunCurrency);
            Assert.Equal(saved.currentMechasInRun.Select(Describe), Run.currentMechasInRun.Select(Describe));
            Assert.Equal(RunManagerStates.SelectingNode, Run.runManagerState);

            // A byte of the run save changed: it cannot be read, no run starts and the menu stays.
            string file = Path.Combine(play.DataPath, "savedata", "Main", "Run.mbsave");
            string text = File.ReadAllText(file);
            // The first character always changes: 'A' becomes 'B', anything else becomes 'A'.
            File.WriteAllText(file, (text[0] == 'A' ? "B" : "A") + text.Substring(1));
            play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            Assert.NotNull(Object.FindObjectOfType<MainMenuBehaviour>());
            // The unreadable save starts no run.
            Assert.Null(Object.FindObjectOfType<RunManagerBehaviour>());
        }
    }
}
