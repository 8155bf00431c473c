using System;
using System.IO;
using System.Linq;
using Backend;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Localization;
using BraraVio.Unity.Runtime.Platform;
using IgnitedSteel.Host;
using UnityEngine.SceneManagement;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The game started through the host's own boot code, in a new data folder each test.</summary>
    public class GameStartTests
    {
        private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "ignited-start-" + Guid.NewGuid().ToString("N"));

        private GameHost Start(params string[] lines)
        {
            var host = new GameHost(_dataPath);
            host.Boot();
            foreach (string line in lines)
                host.Execute(line, TextWriter.Null);
            return host;
        }

        private static string Shown(GameHost host) => string.Join("\n", host.Show());

        [Fact]
        public void BootPreparesThePlatformOptionsAndStringsThenLoadsSplash()
        {
            Start("wait 10");

            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Assert.Equal(PlatformId.Standalone, SellarioGame.GetPlatform().Id);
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
            IgnitedSteelUnlocks.Unlock("pilot_SamJehuty");
            IgnitedSteelSaves.SaveGeneralData();

            var host = Start("wait 120");
            Assert.Contains("Press any key to start", Shown(host));
            Assert.False(IgnitedSteelUnlocks.IsUnlocked("pilot_SamJehuty"));

            host.Execute("press Submit", TextWriter.Null);
            host.Execute("wait 60", TextWriter.Null);
            Assert.True(IgnitedSteelUnlocks.IsUnlocked("pilot_SamJehuty"));
            string shown = Shown(host);
            Assert.Contains("[MainMenuBehaviour]", shown);
            Assert.DoesNotContain("continueGameButton", shown);
        }

        [Fact]
        public void ContinueIsOfferedOnlyWithARunSaveAndNewRunThenAsksToConfirm()
        {
            Start("wait 10");
            IgnitedSteelSaves.SaveRunData(new SaveGameStruct_Run { IsValid = true, CurrentAct = 1, MaxActs = 3 });

            var host = Start("wait 120", "press Submit", "wait 60");
            string shown = Shown(host);
            Assert.Contains("continueGameButton [Button]", shown);
            Assert.DoesNotContain("confirmNewGamePanel", shown);

            host.Execute("click MainMenuBehaviour.OnStartNewRunButton", TextWriter.Null);
            Assert.Contains("confirmNewGamePanel", Shown(host));
            Assert.Contains("[MainMenuBehaviour]", Shown(host));
        }
    }
}
