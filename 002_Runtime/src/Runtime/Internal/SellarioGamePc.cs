/*
 * Wires up the standalone PC build. Prepare creates one standalone platform object and registers
 * it with SellarioGame, then creates one PC or standalone backend each for saves, achievements,
 * settings, stats, users, social, files and input, and registers each with its static facade. The
 * instances are kept in static fields that the read-only properties expose. Prepare has to run
 * before Update, which forwards a per-frame tick to the platform and the Discord module. Dispose
 * releases the platform and the Discord module, and Start has no body.
 */
using BraraVio.Unity.Runtime.Achievements.Platform;
using BraraVio.Unity.Runtime.Files.Platform;
using BraraVio.Unity.Runtime.Internal.PC;
using BraraVio.Unity.Runtime.Input;
using BraraVio.Unity.Runtime.Internal.PC.Discord;
using BraraVio.Unity.Runtime.Internal.PC.Standalone;
using BraraVio.Unity.Runtime.Platform;
using BraraVio.Unity.Runtime.Saves.Platform;
using BraraVio.Unity.Runtime.Settings.Platform;
using BraraVio.Unity.Runtime.Stats.Platform;
using BraraVio.Unity.Runtime.Users.Platform;
using System.Runtime.CompilerServices;

namespace BraraVio.Unity.Runtime.Internal
{
    internal static class SellarioGameStandalone
    {
        public static PlatformPcStandalone Platform => _platform;
        public static PcSaves Saves => _saves;
        public static PcAchievements Achievements => _achievements;
        public static PcSettings Settings => _settings;
        public static PcStats Stats => _stats;
        public static StandaloneUsers Users => _users;
        public static StandaloneSocial Social => _social;

        public static PcFiles Files => _files;
        public static PcInput Input => _input;

        private static PlatformPcStandalone _platform;
        private static PcSaves _saves;
        private static PcAchievements _achievements;
        private static PcSettings _settings;
        private static PcStats _stats;
        private static StandaloneUsers _users;
        private static StandaloneSocial _social;
        private static PcFiles _files;
        private static PcInput _input;

        /// <summary>
        /// The platform is registered before any backend, and Discord starts right after it; only
        /// Discord and achievements read the spec. If a constructor here throws, such as PcSaves
        /// failing to create its folder, the sequence stops and the later fields and facades stay
        /// unset.
        /// </summary>
        public static void Prepare(SellarioGameSpec spec)
        {
            _platform = new PlatformPcStandalone();
            SellarioGame.RegisterPlatform(_platform);

            // Start the discord module
            DiscordManager.Init(spec.Discord);

            // register saves
            _saves = new PcSaves();
            BraraVio.Unity.Runtime.Saves.SellarioSaves.Register(_saves);

            // register achievements
            _achievements = new PcAchievements(spec.Achievements);
            BraraVio.Unity.Runtime.Achievements.SellarioAchievements.Register(_achievements);

            // register settings
            _settings = new PcSettings();
            BraraVio.Unity.Runtime.Settings.SellarioSettings.Register(_settings);

            // register stats
            _stats = new PcStats();
            BraraVio.Unity.Runtime.Stats.SellarioStats.Register(_stats);

            // register users
            _users = new StandaloneUsers();
            BraraVio.Unity.Runtime.Users.SellarioUsers.Register(_users);

            // register social
            _social = new StandaloneSocial();
            BraraVio.Unity.Runtime.Social.SellarioSocial.Register(_social);

            // register files
            _files = new PcFiles();
            BraraVio.Unity.Runtime.Files.MbsFiles.Register(_files);

            // register input
            _input = new PcInput();
            MbsInput.Register(_input);
        }

        public static void Start()
        {

        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Update()
        {
            // _platform is null until Prepare has run, so calling Update earlier throws a
            // NullReferenceException.
            _platform.Update();
            DiscordManager.Update();
        }

        public static void Dispose()
        {
            // The null-conditional lets Dispose run even if Prepare never created the platform;
            // the Discord module is disposed either way.
            _platform?.Dispose();
            DiscordManager.Dispose();
        }
    }
}
