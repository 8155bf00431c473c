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
    /// <summary>After a combat and at the run's end: rewards (J19), garage (J20), save and continue (J25).</summary>
    public class AfterCombatTests
    {
        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        private static RunNodeEntity FirstCombat => Object.FindObjectOfType<MapGeneratorBehaviour>().startingNodes.Select(n => n.MyEntity)
            .First(n => n.myRunNodeType is RunNodeTypeCombat);

        private static ModuleEntity FirstReward => ((RunNodeTypeCombat)Run.currentNodeEntity.myRunNodeType).modulesList[0];

        private static string Describe(MechaEntity m) =>
            $"{m.iD} {m.EquippedPilot.ID} {m.CurrentHealth} {m.equippedWeaponEntity.ID} {m.equippedAbilityEntity.ID} {m.equippedCoreModuleEntity.ID}";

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
            StarMapTests.ContinueToReward(play, run, combat);
            reward = FirstReward;
            play.Do("click UIRewardBehaviour.OnConfirmedButton", "click SubstitutionModule#0.OnButtonPressed");
            ModuleEntity replaced = Object.FindObjectOfType<SubstitutionModule>().moduleEntity;
            play.Do("click ModuleSubstitutionBehaviourMenu.ShowOrHideConfirmChangeModulePanel True", "click ModuleSubstitutionBehaviourMenu.confirmButton", "wait 5");
            Assert.False(Run.currentInventory.TryFindByGuid(replaced.ModuleGuid, out _));
            Assert.True(Run.currentInventory.TryFindByGuid(reward.ModuleGuid, out _));
            Assert.NotNull(Object.FindObjectOfType<RunManagerBehaviour>());
        }

        [Fact]
        public void AModuleEquippedInTheGarageIsOnTheMechPilotsSwapAndLeavingReturnsToTheMap()
        {
            var play = new Play();
            StarMapTests.ContinueToReward(play, RunMapTests.Deploy(play), FirstCombat);
            play.Do("click UIRewardBehaviour.OnConfirmedButton", "wait 150", "click RunUIManager.EnterGarage", "click GarageMenuBehaviour.OnModulesButtonClicked 0");

            // The three mechs' weapons, then the inventory's: the reward, compared with the equipped one, then equipped.
            ModuleEntity weapon = Object.FindObjectsOfType<SelectModule>()[3].moduleEntity;
            play.Do("click SelectModule#3.OnButtonPressed", "click GarageMenuBehaviour.OnEquipButtonClicked");
            MechaEntity mecha = Run.currentMechasInRun[0];
            Assert.Same(weapon, mecha.equippedWeaponEntity);
            Assert.Contains($"mechaStat3Text: <size=80%><sprite=2></size>{mecha.MovementActionPointsCost}", play.Shown);

            // The pilot swap popup: the first mech's pilot changes places with the third's.
            var pilots = Run.currentMechasInRun.Select(m => m.EquippedPilot).ToList();
            play.Do("click GarageMenuBehaviour._btnSwapPilot", "click MechaPilotSwapButton#2._selectButton");
            Assert.Equal(new[] { pilots[2], pilots[1], pilots[0] }, Run.currentMechasInRun.Select(m => m.EquippedPilot));

            play.Do("press UIBack", "wait 5");
            Assert.Equal(RunManagerStates.SelectingNode, Run.runManagerState);
            Assert.NotNull(Object.FindObjectOfType<RunUIManager>());
        }

        [Fact]
        public void ContinueRestoresTheSavedNodeMoneyAndMechsAndAnUnreadableSaveLeavesTheMenu()
        {
            var play = new Play();
            StarMapTests.ContinueFromReward(play, RunMapTests.Deploy(play), FirstCombat, (ref SaveGameStruct_Run save) => save.Inventory.CurrentRunCurrency = 1234);

            // The map saved the run when it opened the next planets; the game starts again and continues it.
            RunManagerEntity saved = Run;
            play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            Assert.NotSame(saved, Run);
            Assert.Equal(saved.currentNodeEntity.RunNodeGuid, Run.currentNodeEntity.RunNodeGuid);
            Assert.Equal(1234, Run.currentInventory.currentRunCurrency);
            Assert.Equal(saved.currentMechasInRun.Select(Describe), Run.currentMechasInRun.Select(Describe));
            Assert.Equal(RunManagerStates.SelectingNode, Run.runManagerState);

            // A byte of the run save changed: it cannot be read, no run starts and the menu stays.
            string file = Path.Combine(play.DataPath, "savedata", "Main", "Run.mbsave");
            string text = File.ReadAllText(file);
            File.WriteAllText(file, (text[0] == 'A' ? "B" : "A") + text.Substring(1));
            play.Start(StarMapTests.ToMainMenu).Do("click MainMenuBehaviour.OnContinueButton", "wait 60");
            Assert.NotNull(Object.FindObjectOfType<MainMenuBehaviour>());
            Assert.Null(Object.FindObjectOfType<RunManagerBehaviour>());
        }
    }
}
