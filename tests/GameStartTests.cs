/*
 * Boots the game through Play and checks what boot and the title produce: the Splash scene, the
 * standalone platform, default options, English strings, and then the General save and the main
 * menu. All tests use one Play, so a second Start reboots the game over the same data folder.
 * Anything saved before it, such as an unlock or a run save, is on disk for the new boot.
 */
using Backend;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Localization;
using BraraVio.Unity.Runtime.Platform;
using UnityEngine.SceneManagement;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The game started through the host's own boot code, in a new data folder each test.</summary>
    public class GameStartTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Play and data
        /// folder.
        /// </summary>
        private readonly Play _play = new Play();

        private Play Start(params string[] lines) => _play.Start(lines);

        [Fact]
        public void BootPreparesThePlatformOptionsAndStringsThenLoadsSplash()
        {
            Start("wait 10");

            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Assert.Equal(PlatformId.Standalone, SellarioGame.GetPlatform().Id);
            // The data folder is new, so these are the default options.
            var options = IgnitedSteelOptions.GetRaw();
            Assert.True(options.IsValid);
            Assert.Equal(0.8f, options.VolumeMusic);
            Assert.Equal(1920, options.ResolutionWidth);
            Assert.Equal(LanguageIso.En, IgnitedSteelOptions.GetLanguage());
            Assert.Equal("Press any key to start", LocalizationManager.GetLocalizedValue("press_any_to_start"));
        }

        [Fact]
        public void AKeyAtTheTitleLoadsTheGeneralSaveAndOpensTheMainMenu()
        {
            Start("wait 10");
            // The unlock is made in the first boot and written to the General save before the
            // reboot.
            IgnitedSteelUnlocks.Unlock("pilot_SamJehuty");
            IgnitedSteelSaves.SaveGeneralData();

            var play = Start("wait 120");
            Assert.Contains("Press any key to start", play.Shown);
            // After the reboot the title has not loaded the General save yet, so the unlock is
            // unknown until Submit.
            Assert.False(IgnitedSteelUnlocks.IsUnlocked("pilot_SamJehuty"));

            play.Do("press Submit", "wait 60");
            Assert.True(IgnitedSteelUnlocks.IsUnlocked("pilot_SamJehuty"));
            string shown = play.Shown;
            Assert.Contains("[MainMenuBehaviour]", shown);
            // No run save exists in this folder, so no continue button is shown.
            Assert.DoesNotContain("continueGameButton", shown);
        }

        [Fact]
        public void ContinueIsOfferedOnlyWithARunSaveAndNewRunThenAsksToConfirm()
        {
            Start("wait 10");
            // A minimal run save, marked valid, is enough for the menu to offer Continue after the
            // reboot.
            IgnitedSteelSaves.SaveRunData(new SaveGameStruct_Run { IsValid = true, CurrentAct = 1, MaxActs = 3 });

            var play = Start("wait 120", "press Submit", "wait 60");
            string shown = play.Shown;
            Assert.Contains("continueGameButton [Button]", shown);
            Assert.DoesNotContain("confirmNewGamePanel", shown);

            // With a run save present, New Run opens the confirm panel and the main menu stays
            // open.
            play.Do("click MainMenuBehaviour.OnStartNewRunButton");
            Assert.Contains("confirmNewGamePanel", play.Shown);
            Assert.Contains("[MainMenuBehaviour]", play.Shown);
        }
    }
}
