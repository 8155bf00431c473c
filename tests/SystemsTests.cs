/*
 * Tests the systems around play: achievements, options, language, pause, credits, Discord
 * activity, audio and input. Each test starts Play with title-to-menu steps, then checks
 * Play.Shown text, files under Play.DataPath, or static game state such as Time.timeScale,
 * MasterController and InputManager. Tests that change process-wide hooks, namely Discord's
 * ClientRunning flag and Unity's log callback, restore them in finally blocks. That way a failed
 * assertion does not leave them changed for later tests.
 */
using System.IO;
using System.Linq;
using Backend;
using UnityEngine;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The game's systems around play: options, language, pause, credits, rich presence, audio, input.</summary>
    public class SystemsTests
    {
        private static readonly string[] ToMainMenu = { "wait 120", "press Submit", "wait 60" };
        /// <summary>
        /// Append builds a new sequence, so ToMainMenu keeps its three steps and ToOptions adds a
        /// fourth.
        /// </summary>
        private static readonly string[] ToOptions = ToMainMenu.Append("click MainMenuBehaviour.OnOptionsButton").ToArray();

        [Fact]
        public void AnAchievementEarnedByPlayPopsUpPausingIsKeptAndCountedInTheGallery()
        {
            var play = new Play();
            // Buying the first store module is what earns the achievement checked below.
            StarMapTests.Visit<RunNodeTypeStore>(play, RunMapTests.Deploy(play));
            play.Do("click ModuleButtonStore#0.OnButtonPressed", "click ShopUIManager.confirmButton");
            Assert.Contains("achievementNameTextNoUnlock: ach_buyModule_name", play.Shown);
            // The popup pauses the game; pressing UIAccept must close it and unpause.
            Assert.True(MasterController.Instance.IsGamePaused);
            play.Do("press UIAccept", "wait 2");
            Assert.DoesNotContain("[UnlockAchievementUIBehaviour]", play.Shown);
            Assert.False(MasterController.Instance.IsGamePaused);

            // After a new start, the hangar's gallery counts it as done.
            play.Start(ToMainMenu).Do("click MainMenuBehaviour.OnStartNewRunButton", "click MainMenuBehaviour.OnStartNewRunButtonConfirmErasedSave", "wait 120",
                "click InitialEquipmentSelectionMenuBehaviour.OnAchievementButtonClicked");
            // The count is compared with the full achievement list, e.g. 1/30 if thirty exist. The
            // earned achievement must still count after the new run's erase-save confirm.
            Assert.Contains($"achievements_completed: 1/{IgnitedSteelAchievements.GetAllAchievements().Count()}", play.Shown);
        }

        [Fact]
        public void OptionsAcceptedAreSavedAndReadBackAndResetGivesTheDefaults()
        {
            // Each set writes a control's value and the click after it calls the matching handler;
            // OnAceptButton then writes settings.json.
            var play = new Play().Start(ToOptions).Do(
                "set GameOptionsBehaviour.musicSlider 0.3", "click GameOptionsBehaviour.OnMusicValueChanged",
                "set GameOptionsBehaviour.toggleMuteAudio true", "click GameOptionsBehaviour.SetMute",
                "set GameOptionsBehaviour.toggleFullScreen false", "click GameOptionsBehaviour.SetFullScreen",
                "click GameOptionsBehaviour.OnAceptButton");
            string saved = File.ReadAllText(Path.Combine(play.DataPath, "settings.json"));
            // These asserts match exact substrings of the JSON, so they only pass if no spaces are
            // written around colons.
            Assert.Contains("\"VolumeMusic\":0.3", saved);
            Assert.Contains("\"IsMute\":true", saved);
            Assert.Contains("\"Fullscreen\":false", saved);

            // The next start reads them back; Reset (after its confirm) gives the defaults.
            play.Start(ToOptions);
            // After a restart, the saved values must show up in the slider and the toggle.
            Assert.Contains("musicSlider [Slider] (slider 0.3)", play.Shown);
            Assert.Contains("toggleMuteAudio [Toggle] (toggle on)", play.Shown);
            play.Do("click GameOptionsBehaviour.OnResetValuesButton", "click GameOptionsBehaviour.OnResetValues", "click GameOptionsBehaviour.OnAceptButton");
            // Reset needs the button plus its confirm; afterwards the music volume is back to 0.8
            // and mute is off.
            Assert.Contains("\"VolumeMusic\":0.8", File.ReadAllText(Path.Combine(play.DataPath, "settings.json")));
            Assert.False(IgnitedSteelOptions.IsMute());
        }

        [Fact]
        public void SpanishIsSavedAndTheTitleIsInSpanishOnTheNextStart()
        {
            var play = new Play().Start(ToOptions).Do(
                "set GameOptionsBehaviour.languagesDropdown Español", "click GameOptionsBehaviour.SetLanguage", "click GameOptionsBehaviour.OnAceptButton");

            // Only the title screen is reached, so the saved language must already apply before
            // the first key press.
            play.Start("wait 120");
            Assert.Contains("pressButtonText: Pulsa cualquier tecla para empezar", play.Shown);
        }
            [Fact]
        public void PauseOnTheMapStopsTimeResumeRestoresItAndTheMainMenuEndsTheRunsScreens()
        {
            // Play.ToHangar reaches the equipment screen; starting the run and pausing on the map
            // must set timeScale to 0.
            var play = new Play().Start(Play.ToHangar).Do("click InitialEquipmentSelectionMenuBehaviour.OnButtonStart", "wait 300", "press Pause");
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("pauseMenu [PauseMenuBehaviour]", play.Shown);

            play.Do("press Pause");
            Assert.Equal(1f, Time.timeScale);
            Assert.DoesNotContain("pauseMenu", play.Shown);

            // Leaving through the pause menu must also restore timeScale to 1 and remove the run's
            // UI and manager.
            play.Do("press Pause", "click RunUIManager.SetButtonLoadMenu", "click PauseMenuBehaviour.confirmButton", "wait 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.Contains("[MainMenuBehaviour]", play.Shown);
            Assert.DoesNotContain("[RunUIManager]", play.Shown);
            Assert.DoesNotContain("[RunManagerBehaviour]", play.Shown);
        }

        [Fact]
        public void TheCreditsEndOnBackAndTheMainMenuReturns()
        {
            var play = new Play().Start(ToMainMenu).Do("click MainMenuBehaviour.OnCreditsButton", "wait 60");
            Assert.Contains("panels4 [CreditsPanel_ThanksForPlaying]", play.Shown);
            Assert.DoesNotContain("[MainMenuBehaviour]", play.Shown);

            play.Do("press UIBack", "wait 2");
            Assert.DoesNotContain("[CreditsUi]", play.Shown);
            Assert.Contains("[MainMenuBehaviour]", play.Shown);
        }

        [Fact]
        public void WithDiscordRunningTheMainMenuSendsItsActivity()
        {
            DiscordSDK.Discord.ClientRunning = true;
            try
            {
                new Play().Start(ToMainMenu);
                // Reads the activity the main menu sent through the Discord activity manager.
                var activity = DiscordSDK.Discord.Current.GetActivityManager().Current.Value;
                Assert.Equal("Preparing Engines...", activity.State);
                Assert.Equal("icon", activity.Assets.LargeImage);
            }
            finally
            {
                DiscordSDK.Discord.ClientRunning = false;
            }
        }

        [Fact]
        public void ASoundPlayedByNameFindsItsClipAndMuteMutesTheMusic()
        {
            var logged = new System.Collections.Generic.List<string>();
            // Collects every Unity log message during the test, so the missing-sound message can
            // be found by its text.
            Application.LogCallback log = (message, stack, type) => logged.Add(message);
            Application.logMessageReceived += log;
            try
            {
                var play = new Play().Start(ToOptions);
                // Opening the options plays UI_Deploy_sound by name, and no lookup failure may be
                // logged.
                Assert.Contains("UI_Deploy_sound [DestroySound] (playing UI_Deploy_sound)", play.Shown);
                Assert.DoesNotContain(logged, message => message.Contains("No esta en el diccionario de sonidos"));

                play.Do("set GameOptionsBehaviour.toggleMuteAudio true", "click GameOptionsBehaviour.SetMute");
                // Mute must also silence the menu music that is already playing.
                Assert.Contains("msc_MainMenu (playing msc_MainMenu, muted)", play.Shown);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        }

        [Fact]
        public void InTheHangarATooltipShowsOnHoverAndAGamepadPressSwitchesToControllerModeAndAKeyBack()
        {
            // Pointing at the max-health stat text must show its tooltip title and description
            // keys.
            var play = new Play().Start(Play.ToHangar).Do("point EquipmentMenuMechaSelectionButton_Stats.mechaStatMaxHealthText");
            Assert.Contains("titleText: ST_MaxHealth_name", play.Shown);
            Assert.Contains("descriptionText: ST_MaxHealth_description", play.Shown);
            play.Do("point InitialEquipmentSelectionMenuBehaviour.deployButton");
            // Moving the pointer to the deploy button must remove the tooltip entirely.
            Assert.DoesNotContain("titleText", play.Shown);

            // Gamepad input switches to controller mode: the cursor is hidden and editButton
            // becomes the selection.
            play.Do("pad UIMoveVerticalAxis");
            Assert.False(InputManager.instance.IsControllingWithMouse);
            Assert.False(Cursor.visible);
            Assert.Equal("editButton", MasterUI.Instance.myEventSystem.currentSelectedGameObject.name);

            // Keyboard input on the same axis switches back to mouse mode and clears the
            // selection.
            play.Do("press UIMoveVerticalAxis");
            Assert.True(InputManager.instance.IsControllingWithMouse);
            Assert.True(Cursor.visible);
            Assert.Null(MasterUI.Instance.myEventSystem.currentSelectedGameObject);
        }
    }
}
