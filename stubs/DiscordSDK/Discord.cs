// Stand-in for the Discord Game SDK: no Discord client runs here, so creating a Discord fails as the SDK does
// (Result.NotRunning) and the game's own catch runs. A test may set ClientRunning to check what the game sends:
// the activity and the lobbies are then kept in memory, and callbacks run on RunCallbacks as in the SDK.
using System;
using System.Collections.Generic;

namespace DiscordSDK
{
    public enum Result { Ok = 0, ServiceUnavailable = 1, InternalError = 4, NotFound = 11, NotRunning = 26 }

    public enum CreateFlags { Default = 0, NoRequireDiscord = 1 }

    public enum LogLevel { Error = 1, Warn, Info, Debug }

    public enum ActivityType { Playing, Streaming, Listening, Watching }

    public enum ActivityActionType { Join = 1, Spectate }

    public enum LobbyType { Private = 1, Public }

    public enum LobbySearchComparison { LessThanOrEqual = -2, LessThan, Equal, GreaterThan, GreaterThanOrEqual, NotEqual }

    public enum LobbySearchCast { String = 1, Number }

    public class ResultException : Exception
    {
        public readonly Result Result;
        public ResultException(Result result) : base(result.ToString()) { Result = result; }
    }

    public struct User
    {
        public long Id;
        public string Username;
    }

    public struct ActivityTimestamps
    {
        public long Start;
        public long End;
    }

    public struct ActivityAssets
    {
        public string LargeImage;
        public string LargeText;
        public string SmallImage;
        public string SmallText;
    }

    public struct Activity
    {
        public ActivityType Type;
        public string State;
        public string Details;
        public ActivityTimestamps Timestamps;
        public ActivityAssets Assets;
        public bool Instance;
    }

    public struct Lobby
    {
        public long Id;
        public LobbyType Type;
        public Dictionary<string, string> Metadata;
    }

    public class Discord : IDisposable
    {
        // Only a test's own call sets this: no Discord client runs on this machine.
        public static bool ClientRunning { get; set; }

        // The last one created, so that a test can read what the game sent to it.
        public static Discord Current { get; private set; }

        internal readonly Queue<Action> Callbacks = new Queue<Action>();
        private readonly ActivityManager _activities;
        private readonly LobbyManager _lobbies;
        private readonly UserManager _users = new UserManager();
        private readonly OverlayManager _overlay;

        public Discord(long clientId, ulong flags)
        {
            if (!ClientRunning)
                throw new ResultException(Result.NotRunning);
            _activities = new ActivityManager(this);
            _lobbies = new LobbyManager(this);
            _overlay = new OverlayManager(this);
            Current = this;
        }

        public void SetLogHook(LogLevel minLevel, Action<LogLevel, string> callback) { }

        public void RunCallbacks()
        {
            while (Callbacks.Count > 0)
                Callbacks.Dequeue()();
        }

        public ActivityManager GetActivityManager() => _activities;

        public LobbyManager GetLobbyManager() => _lobbies;

        public UserManager GetUserManager() => _users;

        public OverlayManager GetOverlayManager() => _overlay;

        public void Dispose() => Callbacks.Clear();
    }

    public class UserManager
    {
        public event Action OnCurrentUserUpdate;

        public User GetCurrentUser() => new User { Id = 1, Username = "Player" };
    }

    public class OverlayManager
    {
        public delegate void OpenActivityInviteHandler(Result result);

        private readonly Discord _discord;
        internal OverlayManager(Discord discord) { _discord = discord; }

        public void OpenActivityInvite(ActivityActionType type, OpenActivityInviteHandler callback)
            => _discord.Callbacks.Enqueue(() => callback(Result.Ok));
    }

    public class ActivityManager
    {
        public delegate void UpdateActivityHandler(Result result);
        public delegate void ClearActivityHandler(Result result);

        private readonly Discord _discord;
        internal ActivityManager(Discord discord) { _discord = discord; }

        // The activity that the game last sent, as Discord would show it.
        public Activity? Current { get; private set; }

        public void UpdateActivity(Activity activity, UpdateActivityHandler callback)
        {
            Current = activity;
            _discord.Callbacks.Enqueue(() => callback(Result.Ok));
        }

        public void ClearActivity(ClearActivityHandler callback)
        {
            Current = null;
            _discord.Callbacks.Enqueue(() => callback(Result.Ok));
        }
    }

    public class LobbySearchQuery
    {
        internal readonly List<KeyValuePair<string, string>> Filters = new List<KeyValuePair<string, string>>();

        public void Filter(string key, LobbySearchComparison comparison, LobbySearchCast cast, string value)
            => Filters.Add(new KeyValuePair<string, string>(key.Replace("metadata.", ""), value));
    }

    public class LobbyTransaction
    {
        internal readonly Dictionary<string, string> Metadata = new Dictionary<string, string>();
        internal LobbyType Type = LobbyType.Private;

        public void SetMetadata(string key, string value) => Metadata[key] = value;

        public void SetType(LobbyType type) => Type = type;
    }

    public class LobbyManager
    {
        public delegate void SearchHandler(Result result);
        public delegate void CreateLobbyHandler(Result result, ref Lobby lobby);
        public delegate void DeleteLobbyHandler(Result result);

        private readonly Discord _discord;
        private readonly List<Lobby> _lobbies = new List<Lobby>();
        private List<Lobby> _found = new List<Lobby>();
        private long _nextId = 1;

        internal LobbyManager(Discord discord) { _discord = discord; }

        public LobbySearchQuery GetSearchQuery() => new LobbySearchQuery();

        public void Search(LobbySearchQuery query, SearchHandler callback)
        {
            _found = _lobbies.FindAll(l => query.Filters.TrueForAll(f => l.Metadata.TryGetValue(f.Key, out var v) && v == f.Value));
            _discord.Callbacks.Enqueue(() => callback(Result.Ok));
        }

        public int LobbyCount() => _found.Count;

        public long GetLobbyId(int index) => _found[index].Id;

        public LobbyTransaction GetLobbyCreateTransaction() => new LobbyTransaction();

        public void CreateLobby(LobbyTransaction transaction, CreateLobbyHandler callback)
        {
            var lobby = new Lobby { Id = _nextId++, Type = transaction.Type, Metadata = new Dictionary<string, string>(transaction.Metadata) };
            _lobbies.Add(lobby);
            _discord.Callbacks.Enqueue(() => callback(Result.Ok, ref lobby));
        }

        public void DeleteLobby(long lobbyId, DeleteLobbyHandler callback)
        {
            int removed = _lobbies.RemoveAll(l => l.Id == lobbyId);
            _discord.Callbacks.Enqueue(() => callback(removed > 0 ? Result.Ok : Result.NotFound));
        }

        public void ConnectNetwork(long lobbyId) { }

        public void OpenNetworkChannel(long lobbyId, byte channelId, bool reliable) { }

        public void FlushNetwork() { }
    }
}
