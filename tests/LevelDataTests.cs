/*
 * Starts the game in the constructor, which xUnit runs before each test, then reads the layout
 * database's private _constructors dictionary by reflection to get every registered layout id.
 * Each layout's logic and visual CSVs are parsed with ExcelCSVParser and must give square grids of
 * equal size with exactly three S cells.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Entities.LevelsEnt;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The level layout grids that ship under Resources/Levels, read as the started game reads them.</summary>
    public class LevelDataTests
    {
        public LevelDataTests()
        {
            new Play().Start("wait 60");
        }

        [Fact]
        public void EveryRegisteredLayoutHasSquareGridsWithThreePlayerStarts()
        {
            var database = LevelLayoutDatabase.Get();
            // If the field is renamed, GetField returns null and the test fails here, not in the
            // asserts.
            var constructors = (IDictionary)typeof(LevelLayoutDatabase)
                .GetField("_constructors", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(database);
            Assert.NotEmpty(constructors);

            foreach (string id in constructors.Keys)
            {
                // The id is passed as the message, so a failing layout names itself.
                Assert.True(database.GetLayout(id, out LevelLayout layout), id);
                string[,] logic = ExcelCSVParser.GetCSVGrid(layout.csvLogicLayout);
                string[,] visual = ExcelCSVParser.GetCSVGrid(layout.csvVisualLayout);
                Assert.True(logic.GetLength(0) == logic.GetLength(1), id + " is not square");
                Assert.True(logic.Cast<string>().Count(cell => cell == "S") == 3, id + " has not three S");
                Assert.True(visual.GetLength(0) == logic.GetLength(0) && visual.GetLength(1) == logic.GetLength(1), id + " visual size");
            }
        }
    }
}
