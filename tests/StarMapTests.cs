using System;
using Map;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace IgnitedSteel.Tests
{
    /// <summary>The act map of a run: travel (J11).</summary>
    public class StarMapTests
    {
        // The mouse over a planet; then a click on it and on its flag's land button.
        private static string Hover(RunNode node) => $"click RunNode#{Array.IndexOf(Object.FindObjectsOfType<RunNode>(), node)}.OnMouseEnter";
        private static readonly string[] SelectAndLand = { "press SelectCharacter", "click RunManagerBehaviour.TryEnterPreviewedNode" };

        [Fact]
        public void LandingOnAReachablePlanetStartsItsNodeAndAnUnreachableOneCannotBeEntered()
        {
            var play = new Play();
            var run = RunMapTests.Deploy(play);
            var map = Object.FindObjectOfType<MapGeneratorBehaviour>();

            play.Do(Hover(map.allNodesPerLayer[1][0])).Do(SelectAndLand).Do("wait 30");
            Assert.Null(run.currentNodeEntity);

            RunNode planet = map.startingNodes[0];
            play.Do(Hover(planet));
            Assert.Contains("textPlanetName: " + planet.MyEntity.myRunNodeType.GetNodeName(), play.Shown);
            play.Do(SelectAndLand).Do("wait 150");
            Assert.Same(planet.MyEntity, run.currentNodeEntity);
            Assert.NotNull(Object.FindObjectOfType<LevelInitializator>());
        }
    }
}
