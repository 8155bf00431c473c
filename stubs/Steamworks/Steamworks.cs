// Stand-in for Facepunch.Steamworks: no Steam client runs here, so SteamClient.Init fails as the real one does without
// a client, and the game's own fallback to the standalone platform runs. Stats, achievements and rich presence are kept
// in memory; app ownership answers false unless a test's own call sets it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks
{
    public struct SteamId
    {
        public ulong Value;
        public bool IsValid => Value != 0;
        public static implicit operator ulong(SteamId id) => id.Value;
        public static implicit operator SteamId(ulong value) => new SteamId { Value = value };
        public override string ToString() => Value.ToString();
    }

    public struct Friend
    {
        public SteamId Id;
        public string Name;
        public bool IsMe;
        public bool IsOnline;
    }

    public enum LeaderboardSort { Ascending, Descending }

    public enum LeaderboardDisplay { Numeric, TimeSeconds, TimeMilliSeconds }

    public static class SteamClient
    {
        public static bool IsValid { get; private set; }
        public static SteamId SteamId { get; private set; }
        public static string Name { get; private set; } = string.Empty;

        public static void Init(uint appid, bool asyncCallbacks = true)
        {
            if (appid == 0)
                throw new Exception("You need to set the AppId to your game");
            throw new Exception("Steam is not running (no Steam client on this machine)");
        }

        public static void RunCallbacks() { }

        public static void Shutdown() => IsValid = false;
    }

    public static class SteamApps
    {
        // App ownership: false here; only a test's own call may set it.
        public static bool IsSubscribed { get; set; }
        public static bool IsSubscribedFromFreeWeekend { get; set; }
        public static bool IsSubscribedFromFamilySharing { get; set; }
        public static string GameLanguage => "english";
        public static IEnumerable<string> AvailableLanguages => new[] { "english" };
    }

    public static class SteamUtils
    {
        private static readonly DateTime Started = DateTime.UtcNow;
        public static uint SecondsSinceAppActive => (uint)(DateTime.UtcNow - Started).TotalSeconds;
    }

    public static class SteamFriends
    {
        public static readonly Dictionary<string, string> RichPresence = new Dictionary<string, string>();

        public static IEnumerable<Friend> GetFriends() => Array.Empty<Friend>();

        public static bool SetRichPresence(string key, string value)
        {
            RichPresence[key] = value;
            return true;
        }

        public static void ClearRichPresence() => RichPresence.Clear();

        public static Task<Image?> GetLargeAvatarAsync(SteamId steamid) => Task.FromResult<Image?>(null);
    }

    public static class SteamRemotePlay
    {
        public static event Action<RemotePlaySession> OnSessionConnected;
        public static event Action<RemotePlaySession> OnSessionDisconnected;

        public static bool SendInvite(SteamId steamid) => false;
    }

    public static class SteamUserStats
    {
        internal static readonly Dictionary<string, bool> Unlocked = new Dictionary<string, bool>();
        private static readonly Dictionary<string, float> Stats = new Dictionary<string, float>();
        private static readonly Dictionary<string, Leaderboard> Leaderboards = new Dictionary<string, Leaderboard>();

        public static event Action<Achievement, int, int> OnAchievementProgress;

        public static IEnumerable<Achievement> Achievements
        {
            get
            {
                foreach (var id in Unlocked.Keys)
                    yield return new Achievement(id);
            }
        }

        public static int GetStatInt(string name) => Stats.TryGetValue(name, out var v) ? (int)v : 0;

        public static float GetStatFloat(string name) => Stats.TryGetValue(name, out var v) ? v : 0f;

        public static bool SetStat(string name, int value) => SetStat(name, (float)value);

        public static bool SetStat(string name, float value)
        {
            Stats[name] = value;
            return true;
        }

        public static bool StoreStats() => SteamClient.IsValid;

        public static bool RequestCurrentStats() => SteamClient.IsValid;

        public static bool ResetAll(bool includeAchievements)
        {
            Stats.Clear();
            if (includeAchievements)
                foreach (var id in new List<string>(Unlocked.Keys))
                    Unlocked[id] = false;
            return true;
        }

        public static Task<Leaderboard?> FindOrCreateLeaderboardAsync(string name, LeaderboardSort sort, LeaderboardDisplay display)
        {
            if (!Leaderboards.TryGetValue(name, out var board))
                Leaderboards[name] = board = new Leaderboard(name);
            return Task.FromResult<Leaderboard?>(board);
        }

        internal static void RaiseProgress(Achievement ach) => OnAchievementProgress?.Invoke(ach, 1, 1);
    }
}

namespace Steamworks.Data
{
    public struct Achievement
    {
        public Achievement(string identifier) { Identifier = identifier; }

        public string Identifier { get; }
        public bool State => SteamUserStats.Unlocked.TryGetValue(Identifier, out var unlocked) && unlocked;

        public bool Trigger(bool apply = true)
        {
            SteamUserStats.Unlocked[Identifier] = true;
            SteamUserStats.RaiseProgress(this);
            return apply;
        }
    }

    public struct RemotePlaySession
    {
        public uint Id;
        public SteamId SteamId;
        public bool IsValid => Id != 0 && SteamId.IsValid;
    }

    public struct Image
    {
        public byte[] Data;
    }

    public struct LeaderboardUpdate
    {
        public int Score;
        public bool Changed;
    }

    public struct Leaderboard
    {
        private readonly Dictionary<ulong, int> _scores;

        internal Leaderboard(string name)
        {
            Name = name;
            _scores = new Dictionary<ulong, int>();
        }

        public string Name { get; }

        public Task<LeaderboardUpdate?> ReplaceScore(int score, int[] details = null)
        {
            bool changed = !_scores.TryGetValue(SteamClient.SteamId, out var old) || old != score;
            _scores[SteamClient.SteamId] = score;
            return Task.FromResult<LeaderboardUpdate?>(new LeaderboardUpdate { Score = score, Changed = changed });
        }
    }
}
