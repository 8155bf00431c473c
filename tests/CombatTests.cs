/*
 * Drives seeded runs through Play into their first combat and checks placement, action points,
 * heat, turn order and victory by reading live game objects after each batch of input lines. Each
 * script is built by concatenating shared arrays: Play.ToHangar, a run seed, the equipment start
 * button, a landing seed and LandOnFirstPlanet, then placement and action lines. The static
 * accessors Level, Control, Mech and TileOf look the LevelManager up again on every read, so they
 * only work once a level is loaded. Every tile coordinate in the scripts belongs to the seeds
 * given with it, and changing a seed changes the level the coordinates point into.
 */
using System.Linq;
using Characters;
using PlayerControl.States;
using UnityEngine;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>A combat of a seeded run, from the landing on its first planet.</summary>
    public class CombatTests
    {
        /// <summary>
        /// Hovers a run node, selects, then enters the previewed node. It is internal so other test
        /// classes can reuse the landing, and it is always appended after lines that leave the run
        /// map showing.
        /// </summary>
        internal static readonly string[] LandOnFirstPlanet = { "click RunNode.OnMouseEnter", "press SelectCharacter", "click RunManagerBehaviour.TryEnterPreviewedNode", "wait 350" };

        // A new run with that seed, landed on the first planet of its map with the second seed.
        private static string[] ToFirstCombatOf(int seed, int landingSeed) => Play.ToHangar.Concat(new[] { "seed " + seed, "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300",
            "seed " + landingSeed }).Concat(LandOnFirstPlanet).ToArray();

        // LevelDeAll_Sm01 with two scorpions at (4, 7) and (7, 8) (seed 1's first planet, landed with seed 172): the first comes to (6, 3) in the enemies' first turn,
        // the other the turn after.
        private static readonly string[] BasicFiresTwiceAt63 = { "point 5 2", "press SelectCharacter", "wait 30", "click AttackModeUI.SelectActionButtonOnPosition 1",
            "point 6 3", "press SelectCharacter", "wait 30", "point 6 3", "press SelectCharacter", "wait 30", "press ExecuteActions", "wait 400" };
        /// <summary>
        /// For the seed 1 / 172 level, places the three mechs on (5, 2), (5, 0) and (7, 0), starts,
        /// and ends the first turn without acting. The enemies' turn then brings the first scorpion
        /// to (6, 3), where KillTheFirstScorpion aims.
        /// </summary>
        internal static readonly string[] PlaceMechsAndEndTheFirstTurn = { "point 5 2", "press SelectCharacter", "point 5 0", "press SelectCharacter", "point 7 0",
            "press SelectCharacter", "click UIManager.OnButtonStartGameAfterPlacingUnits", "wait 250", "click UIManager.OnPressedEndTurnButton", "wait 500" };
        /// <summary>
        /// After the two basic shots, the mech at (5, 0) moves to (6, 0) and fires at (6, 3), and
        /// the turn is ended. The long wait lets the enemies' turn bring the second scorpion onto
        /// (6, 3) for KillTheSecondScorpion.
        /// </summary>
        internal static readonly string[] KillTheFirstScorpion = BasicFiresTwiceAt63.Concat(new[] { "point 5 0", "press SelectCharacter", "wait 30", "point 6 0",
            "press SelectCharacter", "wait 10", "click AttackModeUI.SelectActionButtonOnPosition 1", "point 6 3", "press SelectCharacter", "wait 30",
            "press ExecuteActions", "wait 400", "click UIManager.OnPressedEndTurnButton", "wait 600" }).ToArray();
        /// <summary>
        /// The same two basic shots, then the mech already standing at (6, 0) fires without moving.
        /// Unlike KillTheFirstScorpion it does not end the turn, because the test checks that the
        /// kill alone ends the level.
        /// </summary>
        internal static readonly string[] KillTheSecondScorpion = BasicFiresTwiceAt63.Concat(new[] { "point 6 0", "press SelectCharacter", "wait 30",
            "click AttackModeUI.SelectActionButtonOnPosition 1", "point 6 3", "press SelectCharacter", "wait 30", "press ExecuteActions", "wait 400" }).ToArray();

        // Seed 7: the first planet is LevelDef_Sm04 (defend), its S tiles at (10, 5), (9, 4) and (11, 2); landed with seed 1.
        private static readonly string[] ToFirstCombat = ToFirstCombatOf(7, 1);

        /// <summary>
        /// Each select on an S tile places the next mech, so the order fixes who stands where. The
        /// other tests rely on the basic mech at (10, 5), the light one at (9, 4) and the advanced
        /// one at (11, 2).
        /// </summary>
        private static readonly string[] PlaceMechsAndStart =
        {
            "point 10 5", "press SelectCharacter", "point 9 4", "press SelectCharacter", "point 11 2", "press SelectCharacter",
            "click UIManager.OnButtonStartGameAfterPlacingUnits", "wait 250",
        };

        /// <summary>
        /// Searched for again on each access, so it finds the LevelManager of whatever level is
        /// loaded at the time of the read.
        /// </summary>
        private static LevelManager Level => Object.FindObjectOfType<LevelManager>();
        private static PlayerControl.PlayerControlManagerEntity Control => Level.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity;
        /// <summary>
        /// Single throws if no placed mech, or more than one, has that id, so every lookup also
        /// checks that the id is unique among active mechs.
        /// </summary>
        private static CharacterEntity Mech(string id) => Level.MyEntity.activeMechasInLevel.Single(m => m.MyCharacterEntity.iD == id).MyCharacterEntity;
        /// <summary>
        /// Tile names have the form x&lt;X&gt;_z&lt;Z&gt;, as the later asserts on "x10_z5" and
        /// "x8_z5" show.
        /// </summary>
        private static string TileOf(CharacterEntity character) => character.currentCharacterInfo.currentTile.name;

        [Fact]
        public void TheFirstCombatBuildsItsLayoutAndTheMechsArePlacedOnlyOnStartTiles()
        {
            var play = new Play().Start(ToFirstCombat);
            var tiles = Level.currentLevelReferences.currentTileManager.myEntity;
            string[,] layout = ExcelCSVParser.GetCSVGrid(tiles.currentLevelInfoToCreate.csvLogicLayout);

            // Landing leaves the level waiting for mech placement, not yet in a player turn.
            Assert.IsType<LevelPlayerPlacingMechasState>(Level.MyEntity.actualLevelState);
            // GetCSVGrid gives rows by columns, so dimension 1 is X and dimension 0 is Z. A grid
            // of 10 rows and 12 columns must give gridSizeX 12 and gridSizeZ 10.
            Assert.Equal((layout.GetLength(1), layout.GetLength(0)), (tiles.gridSizeX, tiles.gridSizeZ));
            Assert.DoesNotContain("R", tiles.currentLevelInfoToCreateFirstLayer.Cast<string>());
            // Three spawn tiles, one for each S cell at (10, 5), (9, 4) and (11, 2).
            Assert.Equal(3, tiles.listWithPossiblePlayersSpawns.Count);

            // (0, 5) is not a start tile, so selecting it must place no mech.
            play.Do("point 0 5", "press SelectCharacter");
            Assert.Empty(Level.MyEntity.activeMechasInLevel);

            play.Do(PlaceMechsAndStart);
            Assert.Equal(3, Level.MyEntity.activeMechasInLevel.Count);
            // Every placed mech stands on one of the listed spawn tiles, and on no other tile.
            Assert.All(Level.MyEntity.activeMechasInLevel, m => Assert.Contains(m.MyCharacterEntity.currentCharacterInfo.currentTile, tiles.listWithPossiblePlayersSpawns));
            Assert.IsType<LevelPlayerTurnState>(Level.MyEntity.actualLevelState);
            // Once the start button is clicked, player control waits for a unit to be selected.
            Assert.IsType<PlayerControlSelectingState>(Level.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity.actualPlayerTurnState);
        }
    

        [Fact]
        public void APreviewedMoveTakesItsActionPointsUndoGivesThemBackAndExecuteMovesTheMech()
        {
            // Selecting the basic mech at (10, 5) and then (8, 5) previews a two-tile move without
            // executing it.
            var play = new Play().Start(ToFirstCombat).Do(PlaceMechsAndStart).Do("point 10 5", "press SelectCharacter", "point 8 5", "press SelectCharacter", "wait 5");
            var mech = Mech("mch_basic");
            int fullPoints = mech.MaxActionPoints;
            // Points are taken while the move is only previewed. With 10 max points and a cost of
            // 2 per tile, 6 would remain.
            Assert.Equal(fullPoints - 2 * mech.MovementActionPointsCost, mech.CurrentActionPoints);

            // DeleteAction undoes the preview: the points return, the mech never left x10_z5, and
            // nothing stays queued.
            play.Do("press DeleteAction");
            Assert.Equal(fullPoints, mech.CurrentActionPoints);
            Assert.Equal("x10_z5", TileOf(mech));
            Assert.Equal(0, Control.ActualPlayerControlActionCount());

            // A select on (10, 9) must create neither a preview nor a queued action.
            play.Do("point 10 9", "press SelectCharacter");
            Assert.Null(Control.previewedAction);
            Assert.Equal(0, Control.ActualPlayerControlActionCount());

            // The same move is previewed again and executed. The mech ends on x8_z5, counts as
            // done for the turn, and the queue is empty after execution.
            play.Do("point 8 5", "press SelectCharacter", "wait 5", "press ExecuteActions", "wait 120");
            Assert.Equal("x8_z5", TileOf(mech));
            Assert.True(mech.currentCharacterInfo.HasEndedTheTurn);
            Assert.Equal(0, Control.ActualPlayerControlActionCount());
        }

        [Fact]
        public void AnAttackRaisesHeatCoolingLowersItAndPastTheLimitTheMechOverheats()
        {
            // The basic mech takes action slot 1 and targets (5, 4). The heat preview is read
            // before ExecuteActions so it can be compared with the heat afterwards.
            var play = new Play().Start(ToFirstCombat).Do(PlaceMechsAndStart)
                .Do("point 10 5", "press SelectCharacter", "wait 30", "click AttackModeUI.SelectActionButtonOnPosition 1", "point 5 4", "press SelectCharacter", "wait 30");
            var basic = Mech("mch_basic");
            int attackHeat = basic.CurrentHeatPreview;
            Assert.True(attackHeat > 0);
            play.Do("press ExecuteActions", "wait 200");
            Assert.Equal(attackHeat, basic.CurrentHeat);

            // The light mech walks onto the fire tile (9, 8), then cools down.
            play.Do("point 9 4", "press SelectCharacter", "wait 30", "point 9 8", "press SelectCharacter", "wait 10", "click AttackModeUI.SelectActionButtonOnPosition 2");
            var light = Mech("mch_light");
            // Both values are read before the cooling executes, so the expected heat is preview
            // minus cooling. A preview of 5 with cooling of 3 must leave 2.
            int heat = light.CurrentHeatPreview, cooled = light.HeatLostWithCoolingAction;
            play.Do("press SelectCharacter", "wait 5", "press ExecuteActions", "wait 400");
            Assert.Equal(heat - cooled, light.CurrentHeat);
            Assert.False(light.IsOverheated);

            // Across the End Turn the light mech, still standing on the fire tile, becomes
            // overheated. Its effects array holds the overheat state at the OverHeatState index,
            // and it has lost health.
            play.Do("click UIManager.OnPressedEndTurnButton", "wait 600");
            Assert.True(light.IsOverheated);
            Assert.IsType<CharacterOverheatedState>(light.currentCharacterInfo.effectsOnCharacter[(int)MecaEntityStateID.OverHeatState]);
            Assert.True(light.CurrentHealth < light.MaxHealth);
        }

        [Fact]
        public async System.Threading.Tasks.Task WithEveryMechsPointsSpentThePadsNextMechButtonLeavesTheSelectionAsItIs()
        {
            // The basic mech fires twice, the light one fires, uses its ability and cools, the advanced one moves, fires and launches its drone.
            var play = new Play().Start(ToFirstCombat).Do(PlaceMechsAndStart).Do(
                "point 10 5", "press SelectCharacter", "wait 30", "click AttackModeUI.SelectActionButtonOnPosition 1", "point 5 4", "press SelectCharacter", "wait 30",
                "point 5 4", "press SelectCharacter", "wait 30", "press ExecuteActions", "wait 400",
                "point 9 4", "press SelectCharacter", "wait 30", "click AttackModeUI.SelectActionButtonOnPosition 1", "point 9 6", "press SelectCharacter", "wait 30",
                "click AttackModeUI.SelectActionButtonOnPosition 1", "click AttackModeUI.SelectModuleButtonOnPosition 1", "point 9 6", "press SelectCharacter", "wait 30",
                "click AttackModeUI.SelectActionButtonOnPosition 2", "press SelectCharacter", "wait 5", "press ExecuteActions", "wait 700",
                "point 11 2", "press SelectCharacter", "wait 30", "point 11 3", "press SelectCharacter", "wait 10",
                "click AttackModeUI.SelectActionButtonOnPosition 1", "point 11 7", "press SelectCharacter", "wait 30",
                "click AttackModeUI.SelectActionButtonOnPosition 1", "click AttackModeUI.SelectModuleButtonOnPosition 1", "point 11 4", "press SelectCharacter", "wait 30");
            // Every placed mech has finished its turn, which is the precondition for the NextMecha
            // / PreviousMecha check.
            Assert.All(Level.MyEntity.activeMechasInLevel, m => Assert.True(m.MyCharacterEntity.currentCharacterInfo.HasEndedTheTurn));

            // No mech is left to go to: the game goes on (it looked for one for ever before).
            var presses = System.Threading.Tasks.Task.Run(() => play.Do("press NextMecha", "wait 2", "press PreviousMecha", "wait 2"));
            // WhenAny returns whichever task finishes first. The assert passes only if the presses
            // finish before the 20000 ms delay.
            Assert.Same(presses, await System.Threading.Tasks.Task.WhenAny(presses, System.Threading.Tasks.Task.Delay(20000)));
            // The advanced mech, selected last in the script, stays selected after both presses.
            Assert.Equal(Mech("mch_advanced"), Level.currentLevelReferences.currentPlayerControl.SelectedCharacter.MyCharacterEntity);
        }

        [Fact]
        public void AfterEndTurnTheSpawnersThenTheEnemiesActAndThePlayersTurnComesBack()
        {
            var play = new Play().Start(ToFirstCombat).Do(PlaceMechsAndStart);
            // Enemy positions are captured as tile names before End Turn, so the later comparison
            // shows whether any enemy moved.
            var enemies = Level.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel;
            var before = enemies.Select(e => TileOf(e.MyCharacterEntity)).ToList();

            // Straight after End Turn, the spawners act first and player input is idle; after a
            // short wait the enemies' phase follows.
            play.Do("click UIManager.OnPressedEndTurnButton");
            Assert.IsType<LevelSpawnersTurnState>(Level.MyEntity.actualLevelState);
            Assert.IsType<PlayerControlIdleState>(Control.actualPlayerTurnState);
            play.Do("wait 60");
            Assert.IsType<LevelEnemyTurnState>(Level.MyEntity.actualLevelState);

            play.Do("wait 400");
            Assert.IsType<LevelPlayerTurnState>(Level.MyEntity.actualLevelState);
            Assert.Equal(2, Level.MyEntity.playerExecutedTurns);
            // The lists are compared in enemy order, so one enemy on a different tile is enough to
            // pass.
            Assert.NotEqual(before, enemies.Select(e => TileOf(e.MyCharacterEntity)).ToList());
            Assert.IsType<PlayerControlSelectingState>(Control.actualPlayerTurnState);
        }

        [Fact]
        public void KillingTheLastEnemyOfADestroyAllLevelEndsItWithTheVictoryPanel()
        {
            // Seed 1 with landing seed 172 gives the two-scorpion DestroyAll level described
            // above.
            var play = new Play().Start(ToFirstCombatOf(1, 172)).Do(PlaceMechsAndEndTheFirstTurn);
            Assert.Equal(RunNodeTypeCombat.ObjectiveType.DestroyAll, Level.currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective);

            play.Do(KillTheFirstScorpion);
            Assert.Single(Level.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel);

            // Currency is read before the last kill, so the later assert shows that winning paid
            // out.
            var inventory = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory;
            int currency = inventory.currentRunCurrency;
            play.Do(KillTheSecondScorpion);
            // The last kill ends the level with a win and shows the victory panel, and the
            // lost-run achievement stays locked.
            Assert.IsType<LevelEndTurnState>(Level.MyEntity.actualLevelState);
            Assert.True(Level.playerHasWon);
            Assert.False(Backend.IgnitedSteelAchievements.IsUnlocked("ach_firstRunLost_ID"));
            Assert.NotNull(Object.FindObjectOfType<VictoryPanelUI>());
            Assert.True(inventory.currentRunCurrency > currency);

            // The level's figures in its stats file (under the XML folder of the process's first start: AppPaths reads it once),
            // and the lifetime counters, kept in the General save for the next start.
            string stats = System.IO.File.ReadAllText(AppPaths.STREAMING_ASSETS_PATH + AppPaths.GET_LEVEL_STATS_XML_FILE_NAME("0"));
            // The stats file named with "0" must record both kills, the level id and that the
            // level was not lost.
            Assert.Contains("<enemiesKilled>2</enemiesKilled>", stats);
            Assert.Contains("<levelID>LevelDeAll_Sm01</levelID>", stats);
            Assert.Contains("<hasLostInLevel>false</hasLostInLevel>", stats);
            // Claiming the bounty, then calling Start on the same Play, reboots the game over the
            // same DataPath. The General save written by then is loaded once Submit is pressed at
            // the title.
            play.Do("wait 90", "click VictoryPanelUI.bountyButton", "wait 5").Start("wait 120", "press Submit", "wait 60");
            // The lifetime kill count read after the reboot shows it was kept through the save.
            Assert.Equal(2, MasterController.Instance.MyMasterControllerEntity.playerStatistics.enemiesKilled);
        }
    }
}
