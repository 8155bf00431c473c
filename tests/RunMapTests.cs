/*
 * Deploys a seed-7 run from the hangar with the shared Deploy helper and checks its result: three
 * piloted mechs, a shown map generator and a Run.mbsave in the Play's data folder. The second test
 * walks the generated layers. It checks the count against the act's bounds plus one boss layer, a
 * lone boss at the end, an event and a store node, links out of every non-boss node, and two-word
 * planet names from PlanetNamesCSV.
 */
using System.IO;
using System.Linq;
using Map;
using UnityEngine;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>A new run from the hangar's Deploy to its act map.</summary>
    public class RunMapTests
    {
        internal static RunManagerEntity Deploy(Play play)
        {
            play.Start(Play.ToHangar).Do("seed 7", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300");
            return MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;
        }

        [Fact]
        public void DeployCreatesTheRunWithThreePilotedMechsAndItsActMap()
        {
            var play = new Play();
            var run = Deploy(play);

            Assert.Equal(3, run.currentMechasInRun.Count);
            Assert.All(run.currentMechasInRun, mecha => Assert.NotNull(mecha.EquippedPilot));
            Assert.Contains("[MapGeneratorBehaviour]", play.Shown);
            Assert.True(File.Exists(Path.Combine(play.DataPath, "savedata", "Main", "Run.mbsave")));
        }

        [Fact]
        public void TheActMapFollowsTheGeneratorsRules()
        {
            var run = Deploy(new Play());
            var map = Object.FindObjectOfType<MapGeneratorBehaviour>();
            var act = map.MyEntity.currentSettingsAct;
            // Empty layers are dropped, so only filled ones count against the act's bounds.
            var layers = map.allNodesPerLayer.Where(layer => layer.Count > 0).ToList();

            // The act's layers, then the boss alone in the last one.
            Assert.InRange(layers.Count, act.minNumberOfLayers + 1, act.maxNumberOfLayers + 1);
            Assert.Equal(new[] { map.bossNode }, layers.Last());
            Assert.True(((RunNodeTypeCombat)map.bossNode.MyEntity.myRunNodeType).isBossNode);
            var nodes = layers.SelectMany(layer => layer).ToList();
            Assert.Contains(nodes, n => n.MyEntity.myRunNodeType is RunNodeTypeEvent);
            Assert.Contains(nodes, n => n.MyEntity.myRunNodeType is RunNodeTypeStore);
            Assert.All(nodes.Where(n => n != map.bossNode), n => Assert.NotEmpty(n.MyEntity.outgoing));

            // Names from PlanetNamesCSV: its first column, then its second.
            string[] rows = Resources.Load<TextAsset>("PlanetNamesCSV").text.Split("\r\n");
            Assert.All(nodes, n =>
            {
                // A name must have two words, and the first must be in the CSV's first column and
                // the second in its second. A one-word name fails on words[1].
                string[] words = n.MyEntity.myRunNodeType.GetNodeName().Split(' ');
                Assert.Contains(words[0], rows.Select(r => r.Split(';')[0]));
                Assert.Contains(words[1], rows.Select(r => r.Split(';')[1]));
            });
        }
    }
}
