/*
 * Wires up the subsystems for a Steam build. Prepare creates the Steam platform and continues only
 * if its initialization result is non-default. It then registers the platform, starts Discord, and
 * registers each PC or Steam subsystem with its static facade. The created objects stay in static
 * fields behind read-only properties. Start, Update and Dispose dereference these fields, so they
 * need Prepare to have returned true first.
 */
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Achievements.Platform;
using BraraVio.Unity.Runtime.Files;
using BraraVio.Unity.Runtime.Files.Platform;
using BraraVio.Unity.Runtime.Input;
using BraraVio.Unity.Runtime.Internal.PC;
using BraraVio.Unity.Runtime.Internal.PC.Discord;
using BraraVio.Unity.Runtime.Internal.PC.Standalone;
using BraraVio.Unity.Runtime.Platform;
using BraraVio.Unity.Runtime.Saves;
using BraraVio.Unity.Runtime.Saves.Platform;
using BraraVio.Unity.Runtime.Settings;
using BraraVio.Unity.Runtime.Settings.Platform;
using BraraVio.Unity.Runtime.Social;
using BraraVio.Unity.Runtime.Social.Platform;
using BraraVio.Unity.Runtime.Stats;
using BraraVio.Unity.Runtime.Stats.Platform;
using BraraVio.Unity.Runtime.Users;
using BraraVio.Unity.Runtime.Users.Platform;

namespace BraraVio.Unity.Runtime.Internal
{
    internal static class MbsGameSteam
    {
        private static PlatformSteam _platform;

        private static PcSaves _saves;
        private static SteamAchievements _achievements;
        private static PcSettings _settings;
        private static SteamStats _stats;
        private static SteamUsers _users;
        private static SteamSocial _social;
        private static PcFiles _files;
        private static PcInput _input;

        public static PlatformSteam Platform => _platform;

        #region MBS SUBSYSTEMS

        public static PcSaves Saves => _saves;
        public static SteamAchievements Achievements => _achievements;
        public static PcSettings Settings => _settings;
        public static SteamStats Stats => _stats;
        public static SteamUsers Users => _users;
        public static SteamSocial Social => _social;
        public static PcFiles Files => _files;
        public static PcInput Input => _input;

        #endregion

        public static bool Prepare(SellarioGameSpec spec)
        {
            _platform = new PlatformSteam(spec.Steam);
            // An InitResult equal to its type's default returns false here, before anything,
            // Discord included, has been registered.
            if (_platform.InitResult == default)
                return false;

            //Register platform
            SellarioGame.RegisterPlatform(_platform);
            // Init logs and catches its own setup exceptions and returns early when the spec
            // disables Discord, so a Discord failure does not make Prepare return false.
            DiscordManager.Init(spec.Discord);

            //Saves
            _saves = new PcSaves();
            SellarioSaves.Register(_saves);

            //Achievemnts
            _achievements = new SteamAchievements(spec.Achievements);
            SellarioAchievements.Register(_achievements);

            //Settings
            _settings = new PcSettings();
            SellarioSettings.Register(_settings);

            //Stats
            _stats = new SteamStats();
            SellarioStats.Register(_stats);

            //Users
            _users = new SteamUsers();
            SellarioUsers.Register(_users);

            //Social
            _social = new SteamSocial();
            SellarioSocial.Register(_social);

            //Files
            _files = new PcFiles();
            MbsFiles.Register(_files);

            //Input
            _input = new PcInput();
            MbsInput.Register(_input);
            
            return true;
        }

        /// <summary>
        /// Achievements are the only subsystem that needs an explicit start after registration.
        /// </summary>
        public static void Start() { _achievements.Start(); }

        /// <summary>
        /// Pumps the Steam platform first and then Discord. The Discord part does nothing unless
        /// its initialization succeeded.
        /// </summary>
        public static void Update()
        {
            _platform.Update();
            DiscordManager.Update();
        }

        public static void Dispose()
        {
            // Discord's Dispose blocks until both its activity clear and its lobby delete are
            // confirmed.
            _platform.Dispose();
            DiscordManager.Dispose();
        }
    }
}
