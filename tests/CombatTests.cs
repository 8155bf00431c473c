using System.Linq;
using PlayerControl.States;
using UnityEngine;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>A combat of a seeded run, from the landing on its first planet (J12–J16).</summary>
    public class CombatTests
    {
        // Seed 7: the first planet is LevelDef_Sm04 (defend), its S tiles at (10, 5), (9, 4) and (11, 2).
        private static readonly string[] ToFirstCombat = Play.ToHangar.Concat(new[]
        {
            "seed 7", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300",
            "click RunNode.OnMouseEnter", "press SelectCharacter", "click RunManagerBehaviour.TryEnterPreviewedNode", "wait 350",
        }).ToArray();

        private static readonly string[] PlaceMechsAndStart =
        {
            "point 10 5", "press SelectCharacter", "point 9 4", "press SelectCharacter", "point 11 2", "press SelectCharacter",
            "click UIManager.OnButtonStartGameAfterPlacingUnits", "wait 250",
        };

        private static LevelManager Level => Object.FindObjectOfType<LevelManager>();

        [Fact]
        public void TheFirstCombatBuildsItsLayoutAndTheMechsArePlacedOnlyOnStartTiles()
        {
            var play = new Play().Start(ToFirstCombat);
            var tiles = Level.currentLevelReferences.currentTileManager.myEntity;
            string[,] layout = ExcelCSVParser.GetCSVGrid(tiles.currentLevelInfoToCreate.csvLogicLayout);

            Assert.IsType<LevelPlayerPlacingMechasState>(Level.MyEntity.actualLevelState);
            Assert.Equal((layout.GetLength(1), layout.GetLength(0)), (tiles.gridSizeX, tiles.gridSizeZ));
            Assert.DoesNotContain("R", tiles.currentLevelInfoToCreateFirstLayer.Cast<string>());
            Assert.Equal(3, tiles.listWithPossiblePlayersSpawns.Count);

            play.Do("point 0 5", "press SelectCharacter");
            Assert.Empty(Level.MyEntity.activeMechasInLevel);

            play.Do(PlaceMechsAndStart);
            Assert.Equal(3, Level.MyEntity.activeMechasInLevel.Count);
            Assert.All(Level.MyEntity.activeMechasInLevel, m => Assert.Contains(m.MyCharacterEntity.currentCharacterInfo.currentTile, tiles.listWithPossiblePlayersSpawns));
            Assert.IsType<LevelPlayerTurnState>(Level.MyEntity.actualLevelState);
            Assert.IsType<PlayerControlSelectingState>(Level.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity.actualPlayerTurnState);
        }
    }
}
