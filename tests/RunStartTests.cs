/*
 * Plays the start of a run through Play: the intro dialog, the tutorial question, the hangar's
 * customization, New Game+ modifiers and unlocked pilots. Tests that need a game already played
 * once use AfterFirstPlay. It clicks New Run in one boot, lets the test change state, then writes
 * the General save. Calling Start again on that same Play reboots over the folder, so the next
 * boot finds the first play and the change. ToIntro and ToHangarOnceFirstPlayed share the title
 * steps and differ only in the wait after New Run.
 */
using System;
using System.Linq;
using Backend;
using Modules;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>Starting a run: the intro dialog, the tutorial's replay, the hangar, New Game+, permanent unlocks.</summary>
    public class RunStartTests
    {
        private static readonly string[] ToMenu = { "wait 120", "press Submit", "wait 60" };
        private static readonly string[] ToIntro = ToMenu.Concat(new[] { "click MainMenuBehaviour.OnStartNewRunButton", "wait 70" }).ToArray();
        private static readonly string[] ToHangarOnceFirstPlayed = ToMenu.Concat(new[] { "click MainMenuBehaviour.OnStartNewRunButton", "wait 30" }).ToArray();

        private static RunManagerEntity Run => MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        /// <summary>
        /// Each press is followed by a short wait, so Presses(2) yields four lines: press, wait,
        /// press, wait.
        /// </summary>
        private static string[] Presses(int count) => Enumerable.Repeat(new[] { "press UIAccept", "wait 2" }, count).SelectMany(pair => pair).ToArray();

        // A first play (New run) kept in the General save with what the test prepares, before a new boot.
        private static Play AfterFirstPlay(Action prepare)
        {
            // Clicking New Run here is what later makes the menu treat the game as played once.
            // prepare runs after it, so its changes go into the save.
            var play = new Play().Start(ToMenu).Do("click MainMenuBehaviour.OnStartNewRunButton");
            prepare();
            IgnitedSteelSaves.SaveGeneralData();
            return play;
        }

        [Fact]
        public void TheIntroShowsItsLinesOneByOneToTheLastThenTheTutorialQuestion()
        {
            // A click while the transmission comes in skips nothing.
            var play = new Play().Start(ToMenu.Concat(new[] { "click MainMenuBehaviour.OnStartNewRunButton", "wait 10", "press ExecuteActions", "wait 60" }).ToArray());
            // The press made while the transmission comes in leaves the first line, InDial1B, on
            // screen.
            Assert.Contains("PT_IgretSoryuName: </color>InDial1B", play.Shown);

            play.Do(Presses(28));
            Assert.Contains("PT_IgretSoryuName: </color>InDial15B", play.Shown);
            Assert.DoesNotContain("InDial16B", play.Shown);

            play.Do(Presses(2));
            Assert.Contains("PT_IgretSoryuName: </color>InDial16B", play.Shown);

            play.Do(Presses(2)).Do("wait 130");
            Assert.Contains("[TutorialQuestion]", play.Shown);
            Assert.DoesNotContain("[DialogBehaviour]", play.Shown);
        }

        [Fact]
        public void YesBuildsTheTutorialsFirstCombatFromTutorialCombat1WithItsObjectives()
        {
            // Thirty-two presses take the intro to its end before the tutorial is chosen.
            var play = new Play().Start(ToIntro.Concat(Presses(32)).Concat(new[] { "wait 130", "click TutorialQuestion.PlayTutorial", "wait 300" }).ToArray());
            Assert.Contains("[LevelManager]", play.Shown);
            Assert.Contains("levelNameText: TutorialCombat1", play.Shown);
            Assert.Contains("rightPanelTutorialDescription: tut_PlaceMechas_description", play.Shown);

            // Placing at (2, 2) moves the tutorial on from its placement text to its camera text.
            play.Do("point 2 2", "press SelectCharacter");
            Assert.Contains("centralPanelTutorialDescription: tut_CameraMovement_description", play.Shown);
        }

        [Fact]
        public void ReplayIsOfferedOnlyAfterAFirstPlayAndStartsTheIntroAgain()
        {
            var play = new Play().Start(ToMenu);
            // No replay button before the first play.
            Assert.DoesNotContain("replayTutorialButton", play.Shown);

            play.Do("click MainMenuBehaviour.OnStartNewRunButton");
            IgnitedSteelSaves.SaveGeneralData();
            // This reboot is over the folder where the first New Run was saved, so replay is now
            // offered.
            play.Start(ToMenu);
            Assert.Contains("replayTutorialButton", play.Shown);

            play.Do("click MainMenuBehaviour.OnTutorialReplayButton", "click MainMenuBehaviour.confirmNewGameButton", "wait 70");
            Assert.Contains("InDial1B", play.Shown);
        }

        [Fact]
        public void TheDeployedRunHoldsTheChosenPilotColourPackAndNewNameACancelledRenameKeepsIt()
        {
            // Mech button 1 gets pilot button 1, is renamed Rex and confirmed, and then a rename
            // to Max is cancelled. Colour button 4 and pack button 2 follow. The expected tuple
            // ties these button indexes to Orange, the healer pack and Igret.
            new Play().Start(Play.ToHangar).Do(
                "click EquipmentMenuMechaSelectionButton#1.OnButtonPressed",
                "click PilotSelectionOnPilotMenuButton#1.OnButtonPressed", "click InitialEquipmentSelectionMenu_Pilot.equipPilotButton",
                "click InitialEquipmentSelectionMenu_Pilot.customNameButton", "set PilotCustomizeNamePopup._textField Rex", "click PilotCustomizeNamePopup._btnConfirm",
                "click InitialEquipmentSelectionMenu_Pilot.customNameButton", "set PilotCustomizeNamePopup._textField Max", "click PilotCustomizeNamePopup._btnCancel",
                "click InitialEquipmentSelectionMenuBehaviour.OpenMechaPanel", "click ButtonChangeMechaColor#4.OnButtonPressed",
                "click InitialEquipmentSelectionMenuBehaviour.OpenPackPanel", "click PackSelectionOnPackMenuButton#2.OnButtonPressed", "click InitialEquipmentSelectionMenu_Pack.selectButtonPack",
                "click InitialEquipmentSelectionMenuBehaviour.BackToMechaSelectionWithConfirmButton", "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart");

            // Index 1 is the mech of selection button #1.
            var mecha = Run.currentMechasInRun[1];
            Assert.Equal((RepresentationPool.CurrentMechaColor.Orange, HealerPack.DATA.ID, IgretPilotEntity.DATA.ID, "Rex"),
                (mecha.currentMechaColorSelected, mecha.MyPackEntity.ID, mecha.EquippedPilot.ID, mecha.EquippedPilot.currentPilotName));
        }

        [Fact]
        public void ANewGamePlusModifierChosenBeforeOpeningAMechIsAppliedToTheRun()
        {
            // The full game counts as completed in the save, so the hangar after the reboot offers
            // New Game+.
            var play = AfterFirstPlay(() => MasterController.Instance.MyMasterControllerEntity.playerStatistics.hasCompletedTheFullGameOnce = true);
            // Modifier panel 2's toggle is set on and its handler called. Opening mech 0 and
            // cancelling back must not drop the modifier before Start.
            play.Start(ToHangarOnceFirstPlayed).Do("click InitialEquipmentSelectionMenuBehaviour.OnNewGamePlusButtonClicked",
                "set NGPModifierPanelUI#2.toggle true", "click NGPModifierPanelUI#2.OnToggle",
                "click EquipmentMenuMechaSelectionButton#0.OnButtonPressed", "click InitialEquipmentSelectionMenuBehaviour.BackToMechaSelectionWithCancelButton",
                "click InitialEquipmentSelectionMenuBehaviour.OnButtonStart");

            Assert.True(Run.Contracts.IsStoreContractRewardActive(NewGamePlusModifiersStrings.NEW_GAME_PLUS_MODIFIER_MORE_ENEMIES_ID));
        }

        [Fact]
        public void AnUnlockedPilotIsSavedAndOfferedByTheHangarAfterANewBootALockedOneIsNot()
        {
            // The pilot unlock is saved with the first play, before the reboot.
            var play = AfterFirstPlay(() => IgnitedSteelUnlocks.Unlock(SamJehutyPilotEntity.DATA.ID));
            play.Start(ToHangarOnceFirstPlayed).Do("click EquipmentMenuMechaSelectionButton#0.OnButtonPressed", "click PilotSelectionOnPilotMenuButton#3.OnButtonPressed");
            // Pilot button 3 is still locked, so its equip button refuses the click.
            Assert.Contains("not clickable", play.Output("click InitialEquipmentSelectionMenu_Pilot.equipPilotButton"));

            // Pilot button 2 equips the unlocked pilot on the mech being customized.
            play.Do("click PilotSelectionOnPilotMenuButton#2.OnButtonPressed", "click InitialEquipmentSelectionMenu_Pilot.equipPilotButton");
            Assert.Equal(SamJehutyPilotEntity.DATA.ID, UnityEngine.Object.FindObjectOfType<InitialEquipmentSelectionMenuBehaviour>().currentCustomizedMecha.EquippedPilot.ID);
        }
    }
}
