/*
 * Builds the fixed tutorial run and turns its save data into the runtime run and tutorial
 * entities. StartTutorialRun assembles a fresh SaveGameStruct_Run around a hand-made map and a
 * single tutorial mecha. It then hands that struct to ResumeTutorialRun, so a new tutorial and a
 * resumed one go through the same construction. GenerateMap makes new GUIDs on every call, so no
 * two tutorial maps share node or event IDs. All events unlocked at that moment are registered
 * with the map generator and queued for the act.
 */
using System;
using Backend;
using BraraVio.UnityProject.DataStructures;
using Characters.Mechas;
using UnityEngine;

namespace Tutorial
{
    public static class Tutorials
    {
        /// <summary>
        /// Both out values come from ResumeTutorialRun, and nothing is written to disk here.
        /// </summary>
        public static void StartTutorialRun(out RunManagerEntity runManagerEntity, out TutorialManagerEntity tutorialManagerEntity)
        {
            GenerateMap(out var mapGenerator, out var guidCurrentNode, out var guidsNodesAlreadyShowed);

            // The tutorial always begins with this one mecha, stored in serialized form like the
            // mechas of any saved run.
            var mechaTutorial = new TutorialBasicMechaEntity();

            var savedMecha = mechaTutorial.Serialize();

            // The run is valid, starts at act 0 in the OnEvent state, and stands on the node that
            // GenerateMap returns as current.
            SaveGameStruct_Run run = new SaveGameStruct_Run
            {
                IsValid = true,
                CurrentAct = 0,
                CurrentRunManagerState = (int)RunManagerStates.OnEvent,
                Mechas = new[] { savedMecha },
                MapGenerator = mapGenerator,
                GuidCurrentNode = guidCurrentNode,
                GuidsNodesAlreadyShowed = guidsNodesAlreadyShowed,
                TutorialData = new SaveGameStruct_Tutorial { }, // IMPORTANT: Init all variables to default
                MaxActs = 0, // used in tutorial run
            };

            ResumeTutorialRun(run, out runManagerEntity, out tutorialManagerEntity);
        }

        public static void ResumeTutorialRun(SaveGameStruct_Run saveData, out RunManagerEntity runManagerEntity, out TutorialManagerEntity tutorialManagerEntity)
        {
            // Both entities read the same struct, and the tutorial entity reads only its
            // TutorialData part.
            runManagerEntity = new RunManagerEntity(saveData);
            tutorialManagerEntity = new TutorialManagerEntity(saveData.TutorialData);
        }

        /// <summary>
        /// Lays out six nodes in five layers: combat, combat, two empty branch nodes, an event, and
        /// a final combat with no module reward. Every link is mirrored, so each GUID in a node's
        /// GuidsOutgoing names a node whose GuidsIncoming lists it back. The first and last nodes
        /// use null rather than an empty array for their missing side. The two empty nodes sit at y
        /// -20 and y 20 so the branches are drawn apart.
        /// </summary>
        private static void GenerateMap(
            out SaveGameStruct_MapGenerator mapGenerator,
            out string guidCurrentNode,
            out string[] guidsNodesAlreadyShowed)
        {
            // Nodo 0 central
            string guid0 = Guid.NewGuid().ToString();

            // Nodo 1 arriba
            string guid1 = Guid.NewGuid().ToString();

            // Nodo 2 nodo central
            string guid2 = Guid.NewGuid().ToString();

            // Nodo 3 nodo izquierda
            string guid3 = Guid.NewGuid().ToString();

            // Nodo 4 evento
            string guid4 = Guid.NewGuid().ToString();

            // Nodo 5 boss
            string guid5 = Guid.NewGuid().ToString();

            // The run begins on node0, and only that node counts as already shown.
            guidCurrentNode = guid0;
            guidsNodesAlreadyShowed = new string[] { guid0 };

            // Nodo 0 central
            SaveGameStruct_RunNode node0 = new SaveGameStruct_RunNode
            {
                Guid = guid0,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Combat,
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = null,
                GuidsOutgoing = new[] { guid1 },
                Combat_IsTutorial = true,
                Combat_LevelLayoutId = "TutorialCombat1",
                Combat_ObjectiveType = (uint)StageZoneObjective.ObjectiveType.destroy,
                Combat_BiomeType = (uint)RepresentationPool.BiomeType.Acid,
                Combat_ModuleRewards = new[] { Modules.FlameThrowerAbilityEntity._ID }
            };

            // Nodo 1 central
            SaveGameStruct_RunNode node1 = new SaveGameStruct_RunNode
            {
                Guid = guid1,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Combat,
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = new[] { guid0 },
                GuidsOutgoing = new[] { guid2, guid3 },
                Combat_IsTutorial = true,
                Combat_LevelLayoutId = "TutorialCombat2",
                Combat_ObjectiveType = (uint)StageZoneObjective.ObjectiveType.destroy,
                Combat_BiomeType = (uint)RepresentationPool.BiomeType.Desert,
                Combat_ModuleRewards = new[] { Modules.FireMongerWeaponEntity._ID }

            };

            // Nodo 2 nodo central
            SaveGameStruct_RunNode node2 = new SaveGameStruct_RunNode
            {
                Guid = guid2,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Empty,
                LocalPosition = new Vec3(x: 0, y: -20, z: 0),
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = new[] { guid1 },
                GuidsOutgoing = new[] { guid4 },
            };

            // Nodo 3 nodo izquierda
            SaveGameStruct_RunNode node3 = new SaveGameStruct_RunNode
            {
                Guid = guid3,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Empty,
                LocalPosition = new Vec3(x: 0, y: 20, z: 0),
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = new[] { guid1 },
                GuidsOutgoing = new[] { guid4 },
            };

            //Nodo 4 evento
            SaveGameStruct_RunNode node4 = new SaveGameStruct_RunNode
            {
                Guid = guid4,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Event,
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = new[] { guid2, guid3 },
                GuidsOutgoing = new[] { guid5 },
            };

            // Nodo 5 combate boss
            SaveGameStruct_RunNode node5 = new SaveGameStruct_RunNode
            {
                Guid = guid5,
                RunNodeType = (uint)SaveGameStruct_RunNodeType.Combat,
                LocalSale = new Vec3(x: 1, y: 1, z: 1),
                GuidsIncoming = new[] { guid4 },
                GuidsOutgoing = null,
                Combat_IsTutorial = true,
                Combat_LevelLayoutId = "TutorialEndCombat",
                Combat_ObjectiveType = (uint)StageZoneObjective.ObjectiveType.destroy,
                Combat_BiomeType = (uint)RepresentationPool.BiomeType.Desert,
                Combat_ModuleRewards = null

            };

            // Obtener los eventos desbloqueados
            var unlockedEvents = IgnitedSteelUnlocks.GetUnlockedEvents();
            
            // Generar IDs únicos para cada evento
            var mapGeneratorEventWeights = new SaveGameStruct_MapGeneratorEventWeight[unlockedEvents.Count];
            // eventGuids runs parallel to mapGeneratorEventWeights, with index i in both naming
            // the same event; with no unlocked events both arrays are empty.
            var eventGuids = new string[unlockedEvents.Count];
            
            for (int i = 0; i < unlockedEvents.Count; i++)
            {
                // Each event starts with its base weight as both CurrentWeight and InitialWeight,
                // and its acts value is stored as a uint.
                var evt = unlockedEvents[i];
                // A new GUID per event on each call, so the same event gets a different GUID each
                // time the tutorial map is built.
                string eventGuid = Guid.NewGuid().ToString();
                mapGeneratorEventWeights[i] = new SaveGameStruct_MapGeneratorEventWeight
                {
                    Guid = eventGuid,
                    EventId = evt.eventId,
                    CurrentWeight = evt.baseWeight,
                    InitialWeight = evt.baseWeight,
                    Act = (uint)evt.acts
                };
                eventGuids[i] = eventGuid;
            }

            // Layer i holds the nodes reached after i steps from node0. The map setting is Lava
            // while each node carries its own biome, and every unlocked event is both allowed in
            // the run and listed to load in this act.
            mapGenerator = new SaveGameStruct_MapGenerator
            {
                CurrentMapSetting = (int)RepresentationPool.BiomeType.Lava,
                AllEventsUnlockedForThisRun = mapGeneratorEventWeights,
                GuidsEventsToLoadInThisAct = eventGuids,
                NodeLayers = new SaveGameStruct_MapGeneratorLayer[]
                {
                    new SaveGameStruct_MapGeneratorLayer { Nodes = new SaveGameStruct_RunNode[] { node0 } },
                    new SaveGameStruct_MapGeneratorLayer { Nodes = new SaveGameStruct_RunNode[] { node1 } },
                    new SaveGameStruct_MapGeneratorLayer { Nodes = new SaveGameStruct_RunNode[] { node2, node3 } },
                    new SaveGameStruct_MapGeneratorLayer { Nodes = new SaveGameStruct_RunNode[] { node4 } },
                    new SaveGameStruct_MapGeneratorLayer { Nodes = new SaveGameStruct_RunNode[] { node5 } }
                }
            };
        }
    }
}
