/*
 * Tests the act map of a run by driving the game with scripted Play commands: contracts, landing
 * on planets, events, the store and the change of act. Most tests build a run with
 * RunMapTests.Deploy and reach a planet by writing a save that sits at a combat planet's reward
 * screen, then continuing it from the main menu, so the game's own load path places the player.
 * Visit calls ContinueFromReward, which calls ContinueToReward, and an optional Preparation edits
 * the save before it is written. The static Run property reads the master controller each time, so
 * it follows the run loaded after each continue.
 */
using System;
using System.Linq;
using Backend;
using Map;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace IgnitedSteel.Tests
{
    /// <summary>The act map of a run: contracts, travel, events, store, act change.</summary>
    public class StarMapTests
    {
        /// <summary>
        /// The same script is passed to play.Start before each new run or continue, so every
        /// scenario begins from the main menu.
        /// </summary>
        internal static readonly string[] ToMainMenu = { "wait 120", "press Submit", "wait 60" };

        /// <summary>
        /// This is read on each access rather than cached, so after a save is continued it returns
        /// the run the master controller now holds.
        /// </summary>
        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        // The mouse over a planet; then a click on it and on its flag's land button.
        private static string Hover(RunNode node) => $"click RunNode#{Array.IndexOf(Object.FindObjectsOfType<RunNode>(), node)}.OnMouseEnter";
        /// <summary>
        /// This is used only after Hover, because the land click enters the previewed node and
        /// Hover is what previews it.
        /// </summary>
        private static readonly string[] SelectAndLand = { "press SelectCharacter", "click RunManagerBehaviour.TryEnterPreviewedNode" };

        /// <summary>
        /// The save is passed by ref so that a lambda's edits reach the value that SaveRunData
        /// writes.
        /// </summary>
        internal delegate void Preparation(ref SaveGameStruct_Run save);

        // The run saved by the game's own call at the reward screen of a won combat planet, continued from the main menu.
        internal static void ContinueToReward(Play play, RunManagerEntity run, RunNodeEntity combat, Preparation prepare = null)
        {
            // The live run is serialized, then pointed at the combat node in the OnEvent state
            // with the reward menu flagged, so that continuing resumes on that node's reward
            // screen.
            SaveGameStruct_Run save = run.Serialize();
            save.GuidCurrentNode = combat.RunNodeGuid.ToString();
            save.CurrentRunManagerState = (uint)RunManagerStates.OnEvent;
            save.IsOnUIRewardMenu = true;
            // prepare runs last, so its edits override the fields set above and are part of the
            // written save.
            prepare?.Invoke(ref save);
            IgnitedSteelSaves.SaveRunData(save);
            play.Start(ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
        }

        // ... and left for the map, as the game goes on after a combat.
        internal static void ContinueFromReward(Play play, RunManagerEntity run, RunNodeEntity combat, Preparation prepare = null)
        {
            ContinueToReward(play, run, combat, prepare);
            // The wait of 150 lets the map come back before callers hover a planet.
            play.Do("click UIRewardBehaviour.OnLeaveButton", "wait 150");
        }

        // From the combat planet before a planet of type T, travels there and lands: its node starts.
        internal static RunNodeEntity Visit<T>(Play play, RunManagerEntity run, Preparation prepare = null) where T : RunNodeType
        {
            // This takes the first node of type T, in layer order, that has a combat node among
            // its incoming links; First throws if the generated map has no such planet.
            RunNodeEntity planet = Object.FindObjectOfType<MapGeneratorBehaviour>().allNodesPerLayer.SelectMany(layer => layer).Select(n => n.MyEntity)
                .First(n => n.myRunNodeType is T && n.incoming.Any(i => i.myRunNodeType is RunNodeTypeCombat));
            // Continuing reloads the map, so the RunNode is looked up afterwards by its Guid
            // rather than kept from before.
            ContinueFromReward(play, run, planet.incoming.First(i => i.myRunNodeType is RunNodeTypeCombat), prepare);
            RunNode node = Object.FindObjectsOfType<RunNode>().First(n => n.MyEntity.RunNodeGuid == planet.RunNodeGuid);
            play.Do(Hover(node)).Do(SelectAndLand).Do("wait 150");
            return node.MyEntity;
        }

        // The weight entry of an event in the run's act map.
        private static EventWeights EventWeight(string id) => Enumerable.Range(0, Run.currentActMapGeneratorEntity.EventsForThisRunCount)
            .Select(Run.currentActMapGeneratorEntity.GetEventForThisRun).Single(e => e.GetID() == id);

        [Fact]
        public void AContractChosenAtTheActStartIsActiveAndOneBoughtInAStoreTakesItsPrice()
        {
            // A player whose first run has ended.
            var play = new Play().Start(ToMainMenu);
            // These flags mark the player as having played the first run, and SaveGeneralData
            // stores them before the game restarts.
            var stats = MasterController.Instance.MyMasterControllerEntity.playerStatistics;
            stats.hasPlayedOnce = stats.hasPlayedTheFirstRun = true;
            IgnitedSteelSaves.SaveGeneralData();

            // Seed 7 fixes the generation, so the contract and store offers repeat from run to
            // run.
            play.Start(ToMainMenu).Do("click MainMenuBehaviour.OnStartNewRunButton", "wait 60", "seed 7", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart",
                "wait 300", "click ContractButtonStartAct#0.OnButtonPressed", "click ChooseContractAtTheStartOfTheAct.confirmButton");
            StoreContractEntity chosen = Run.Contracts.GetActiveStoreContract();
            Assert.NotNull(chosen);
            Assert.Contains("panelInfoCurrentChallenge", play.Shown);

            // A store's contract replaces it, once the player confirms, for its price.
            Visit<RunNodeTypeStore>(play, Run, (ref SaveGameStruct_Run save) => save.Inventory.CurrentRunCurrency = 2000);
            // The price is read before buying because the expected balance is 2000 minus this
            // price.
            int price = Object.FindObjectOfType<ContractButtonStore>().ButtonPrice;
            play.Do("click ContractButtonStore#0.OnButtonPressed", "click ShopUIManager.confirmButton");
            Assert.Contains("contractReplaceConfirmationPanel", play.Shown);
            play.Do("click ShopUIManager.ConfirmReplacedContract");
            Assert.Equal(2000 - price, Run.currentInventory.currentRunCurrency);
            // The serialized forms are compared to show that the active contract changed to a
            // different one.
            Assert.NotEqual(chosen.Serialize(), Run.Contracts.GetActiveStoreContract().Serialize());
        }

        [Fact]
        public void LandingOnAReachablePlanetStartsItsNodeAndAnUnreachableOneCannotBeEntered()
        {
            var play = new Play();
            var run = RunMapTests.Deploy(play);
            var map = Object.FindObjectOfType<MapGeneratorBehaviour>();

            // A node on layer 1 cannot be reached from the start, so trying to land there leaves
            // currentNodeEntity null.
            play.Do(Hover(map.allNodesPerLayer[1][0])).Do(SelectAndLand).Do("wait 30");
            Assert.Null(run.currentNodeEntity);

            // A starting node is reachable, and hovering it shows its name before landing.
            RunNode planet = map.startingNodes[0];
            play.Do(Hover(planet));
            Assert.Contains("textPlanetName: " + planet.MyEntity.myRunNodeType.GetNodeName(), play.Shown);
            play.Do(SelectAndLand).Do("wait 150");
            Assert.Same(planet.MyEntity, run.currentNodeEntity);
            Assert.NotNull(Object.FindObjectOfType<LevelInitializator>());
        }

        [Fact]
        public void AnEventOptionAppliesItsCommandsAndFinishOpensTheNextLayer()
        {
            var play = new Play();
            RunNodeEntity planet = Visit<RunNodeTypeEvent>(play, RunMapTests.Deploy(play));
            var ev = Assert.IsType<Events.Event41LluviaDeEstrellas>(planet.myRunNodeType.myEvent);
            int health = ev.characterAffected.CurrentHealth;

            // Advance, then its chained option Advance: the affected mech loses 400 health.
            play.Do("click EventNodeOption#0.OnClick", "click EventNodeOption#0.OnClick");
            // The expected health floors at 1: 300 health expects 1, while 900 expects 500.
            Assert.Equal(Math.Max(1, health - 400), ev.characterAffected.CurrentHealth);

            play.Do("click EventUIManager.OnFinishEventButton", "wait 150");
            // After the event is finished, every outgoing node can be selected.
            Assert.All(planet.outgoing, next => Assert.True(next.canBeSelected));

            // The run saved and continued: the event that appeared still counts as seen, and its count of events since goes on.
            Assert.True(EventWeight(ev.id).haveIAppearedInGame);
            // The count is read before the save and reload, and after the continue it should be
            // exactly one higher.
            int passed = EventWeight(ev.id).eventsPassedSinceMyLastAppearance;
            IgnitedSteelSaves.SaveRunData(Run.Serialize());
            play.Start(ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            Assert.True(EventWeight(ev.id).haveIAppearedInGame);
            Assert.Equal(passed + 1, EventWeight(ev.id).eventsPassedSinceMyLastAppearance);
        }

        [Fact]
        public void AfterAChainedEventUnlocksItsNextPartTheSavedRunStillContinuesWithTheChainAtItsFirstPart()
        {
            // The chained event "El Che Guevara" of act 2 comes first on the next event planet.
            var play = new Play();
            Visit<RunNodeTypeEvent>(play, RunMapTests.Deploy(play), (ref SaveGameStruct_Run save) =>
            {
                // The Guid of the chain's first part is looked up among the unlocked events, then
                // placed at the front of the act's load list so the next event planet loads it.
                string chain = save.MapGenerator.AllEventsUnlockedForThisRun.First(e => e.EventId == Events.Event31ElCGuevara01.ID).Guid;
                save.MapGenerator.GuidsEventsToLoadInThisAct = save.MapGenerator.GuidsEventsToLoadInThisAct.Prepend(chain).ToArray();
            });
            play.Do("click EventNodeOption#0.OnClick");
            // EventWeight uses Single, so this throws unless the second part's entry is present
            // exactly once.
            Assert.NotNull(EventWeight(Events.Event32ElCGuevara02.ID));

            // Finishing saved the run; the game starts again and continues it.
            play.Do("click EventUIManager.OnFinishEventButton", "wait 150").Start(ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            Assert.NotNull(Object.FindObjectOfType<RunManagerBehaviour>());
            // After the reload, the first part's weight entry must still be found.
            Assert.NotNull(EventWeight(Events.Event31ElCGuevara01.ID));
        }

        [Fact]
        public void TheStoreSellsAModuleForItsPriceBuysItBackAndRefusesWhatCannotBePaid()
        {
            var play = new Play();
            Visit<RunNodeTypeStore>(play, RunMapTests.Deploy(play));
            var inventory = Run.currentInventory;
            int money = inventory.currentRunCurrency;

            var offer = Object.FindObjectOfType<ModuleButtonStore>();
            play.Do("click ModuleButtonStore#0.OnButtonPressed", "click ShopUIManager.confirmButton");
            // The assignment also lowers the running expected balance used by the later checks.
            Assert.Equal(money -= offer.ButtonPrice, inventory.currentRunCurrency);
            Assert.True(inventory.TryFindByGuid(offer.module.ModuleGuid, out _));

            var contract = Object.FindObjectOfType<ContractButtonStore>();
            // This is a precondition: the contract must cost more than is left, so the refused
            // purchase is tested.
            Assert.True(contract.ButtonPrice > money);
            play.Do("click ContractButtonStore#0.OnButtonPressed");
            Assert.Equal(money, inventory.currentRunCurrency);
            // A refused purchase leaves both the currency and the contract unchanged.
            Assert.Null(Run.Contracts.GetActiveStoreContract());

            play.Do("click SellModuleButtonStore.OnButtonPressed");
            var sell = Object.FindObjectsOfType<ModuleToSellButtonStore>().ToList();
            // The #index in the next click names the button at this position in the found list.
            int index = sell.FindIndex(b => b.module == offer.module);
            play.Do($"click ModuleToSellButtonStore#{index}.OnButtonPressed", "click ShopUIManager.confirmButton");
            // Selling returns the sell button's price, which is not necessarily the price paid.
            Assert.Equal(money + sell[index].ButtonPrice, inventory.currentRunCurrency);
            Assert.False(inventory.TryFindByGuid(offer.module.ModuleGuid, out _));
        }

        [Fact]
        public void AfterTheBossRewardScreenTheNextActBeginsWithItsOwnMapAndRepairedMechs()
        {
            var play = new Play();
            var run = RunMapTests.Deploy(play);
            // The boss node stands in for the won combat, and the first mech's health is set to 1
            // so that the repair in the next act can be seen.
            ContinueFromReward(play, run, Object.FindObjectOfType<MapGeneratorBehaviour>().bossNode.MyEntity, (ref SaveGameStruct_Run save) => save.Mechas[0].CurrentHealth = 1);
            play.Do("wait 300");

            Assert.Equal(1, Run.currentRunAct);
            var map = Object.FindObjectOfType<MapGeneratorBehaviour>();
            var act = Assert.IsType<MapSettingAct2>(map.MyEntity.currentSettingsAct);
            // The count of non-empty layers is allowed one more than the act's bounds: with a
            // minimum of 5 and a maximum of 7, between 6 and 8 layers pass.
            Assert.InRange(map.allNodesPerLayer.Count(layer => layer.Count > 0), act.minNumberOfLayers + 1, act.maxNumberOfLayers + 1);
            // Every mech must be back at its maximum health.
            Assert.All(Run.currentMechasInRun, mecha => Assert.Equal(mecha.MaxHealth, mecha.CurrentHealth));
        }
    }
}
