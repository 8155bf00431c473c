using System;
using System.Linq;
using Backend;
using Modules;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>Starting a run: the hangar (J5), New Game+ (J6).</summary>
    public class RunStartTests
    {
        private static readonly string[] ToMenu = { "wait 120", "press Submit", "wait 60" };
        private static readonly string[] ToHangarOnceFirstPlayed = ToMenu.Concat(new[] { "click MainMenuBehaviour.OnStartNewRunButton", "wait 30" }).ToArray();

        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        // A first play (New run) kept in the General save with what the test prepares, before a new boot.
        private static Play AfterFirstPlay(Action prepare)
        {
            var play = new Play().Start(ToMenu).Do("click MainMenuBehaviour.OnStartNewRunButton");
            prepare();
            IgnitedSteelSaves.SaveGeneralData();
            return play;
        }

        [Fact]
        public void TheDeployedRunHoldsTheChosenPilotColourPackAndNewNameACancelledRenameKeepsIt()
        {
            new Play().Start(Play.ToHangar).Do(
                "click EquipmentMenuMechaSelectionButton#1.OnButtonPressed",
                "click PilotSelectionOnPilotMenuButton#1.OnButtonPressed", "click InitialEquipmentSelectionMenu_Pilot.equipPilotButton",
                "click InitialEquipmentSelectionMenu_Pilot.customNameButton", "set PilotCustomizeNamePopup._textField Rex", "click PilotCustomizeNamePopup._btnConfirm",
                "click InitialEquipmentSelectionMenu_Pilot.customNameButton", "set PilotCustomizeNamePopup._textField Max", "click PilotCustomizeNamePopup._btnCancel",
                "click InitialEquipmentSelectionMenuBehaviour.OpenMechaPanel", "click ButtonChangeMechaColor#4.OnButtonPressed",
                "click InitialEquipmentSelectionMenuBehaviour.OpenPackPanel", "click PackSelectionOnPackMenuButton#2.OnButtonPressed", "click InitialEquipmentSelectionMenu_Pack.selectButtonPack",
                "click InitialEquipmentSelectionMenuBehaviour.BackToMechaSelectionWithConfirmButton", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart");

            var mecha = Run.currentMechasInRun[1];
            Assert.Equal((RepresentationPool.CurrentMechaColor.Orange, HealerPack.DATA.ID, IgretPilotEntity.DATA.ID, "Rex"),
                (mecha.currentMechaColorSelected, mecha.MyPackEntity.ID, mecha.EquippedPilot.ID, mecha.EquippedPilot.currentPilotName));
        }

        [Fact]
        public void ANewGamePlusModifierChosenBeforeOpeningAMechIsAppliedToTheRun()
        {
            var play = AfterFirstPlay(() => MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasCompletedTheFullGameOnce = true);
            play.Start(ToHangarOnceFirstPlayed).Do("click InitialEquipmentSelectionMenuBehaviour.OnNewGamePlusButtonClicked",
                "set NGPModifierPanelUI#2.toggle true", "click NGPModifierPanelUI#2.OnToggle",
                "click EquipmentMenuMechaSelectionButton#0.OnButtonPressed", "click InitialEquipmentSelectionMenuBehaviour.BackToMechaSelectionWithCancelButton",
                "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart");

            Assert.True(Run.Contracts.IsStoreContractRewardActive(NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_MORE_ENEMIES_ID));
        }
    }
}
