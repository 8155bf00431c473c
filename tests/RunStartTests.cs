using Modules;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>Starting a run: the hangar (J5).</summary>
    public class RunStartTests
    {
        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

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
    }
}
