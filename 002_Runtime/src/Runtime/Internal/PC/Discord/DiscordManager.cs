/*
 * Runs Discord rich presence and a lobby through the Discord game SDK. DiscordManager is a static
 * wrapper whose methods all return early unless Init succeeded. Init creates the SDK client and a
 * DiscordManager_Activity. Update pumps SDK callbacks and lobby networking, and SetRichPresence
 * forwards presence data. Dispose clears the activity and deletes the lobby, then blocks until
 * both confirmations arrive before releasing the client. SDK results are delivered only inside
 * RunCallbacks, which is why Update and Dispose keep calling it.
 */
using System;
using System.Threading;
using DiscordSDK;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Internal.PC.Discord
{
    internal static class DiscordManager
    {
        private static bool _initialized;
        private static global::DiscordSDK.Discord _discord;
        private static DiscordManager_Activity _activity;

        public static void Init(ExternalSpecDiscord spec)
        {
            if (!spec.Enabled)
                return;

            try
            {
                Debug.Log("#Discord# Initializing Discord Rich Presence");
                // Set before the SDK calls and reset in the catch, so any exception during setup
                // turns every other method into a no-op.
                _initialized = true;
                _discord = new global::DiscordSDK.Discord(spec.AppId, (System.UInt64)CreateFlags.NoRequireDiscord);
                _discord.SetLogHook(LogLevel.Debug, (level, message) => Debug.Log($"#Discord# Log[{level}] {message}"));

                _activity = new DiscordManager_Activity(_discord);
                _activity.Init();
                var users = _discord.GetUserManager();
                users.OnCurrentUserUpdate += (() =>
                {
                    var currentUser = _discord.GetUserManager().GetCurrentUser();
                    Debug.Log($"#Discord# Current user: {currentUser.Username} [{currentUser.Id}]");
                });
            }
            catch (Exception e)
            {
                _initialized = false;
                Debug.LogError($"#Discord# Discord could not initialize de to exception:");
                Debug.LogException(e);
            }
        }

        public static void Update()
        {
            if(_initialized == false)
                return;

            _discord.RunCallbacks();
            _activity.Update();
        }

        public static void LateUpdate()
        {
            if (_initialized == false)
                return;
        }

        public static void SetRichPresence(DiscordRichPresence richPresence)
        {
            if(_initialized == false)
                return;

            _activity.UpdateActivity(richPresence);
        }

        public static void Dispose()
        {
            if(_initialized == false)
                return;

            var locker = new object();
            // Counts the two pending confirmations, clear activity and delete lobby. Each handler
            // decrements the count under the lock.
            int wait = 2;

            var clearDone = new ActivityManager.ClearActivityHandler(result =>
            {
                lock (locker)
                {
                    --wait;
                }

                Debug.Log($"#Discord# Clear activity {result}");
            });
            
            var deleteDone = new LobbyManager.DeleteLobbyHandler(result =>
            {
                lock (locker)
                {
                    --wait;
                }
                Debug.Log($"#Discord# Delete lobby {result}");
            });
            
            _activity.Dispose(clearDone, deleteDone);
            //Wait for discord to terminate activity
            bool finished = false;
            // The handlers fire only from RunCallbacks, so the thread pumps every 100 ms and
            // leaves the loop only after both have run, as wait goes from 2 to 1 to 0.
            while (!finished)
            {
                _discord.RunCallbacks();
                // sleep at least as long as discord's RunCallbacks()
                Thread.Sleep(100);

                lock (locker)
                {
                    finished = wait <= 0;
                }
            }

            Debug.Log("#Discord# DISCORD READY TO SHUT DOWN!");
            _discord.Dispose();
        }
    }

    /// <summary>
    /// Owns the lobby and activity side of Discord for DiscordManager. _lobby holds the lobby from
    /// the creation callback, and Dispose uses it again.
    /// </summary>
    internal class DiscordManager_Activity
    {
        private global::DiscordSDK.Discord _discord;
        private LobbyManager _lobbyManager;
        private Lobby _lobby;

        public DiscordManager_Activity(global::DiscordSDK.Discord discord) { this._discord = discord; }

        public void Init()
        {
            // Init issues a search and a lobby creation back to back. Both complete asynchronously
            // during later RunCallbacks calls, so the SDK decides which finishes first.
            _lobbyManager = _discord.GetLobbyManager();

            var query = _lobbyManager.GetSearchQuery();
            query.Filter("metadata.soccergame", LobbySearchComparison.Equal, LobbySearchCast.String, "soccergame");

            _lobbyManager.Search(query, result =>
            {
                Debug.Log($"search returned {_lobbyManager.LobbyCount()} lobbies");
                // Deletes the match only when exactly one lobby is found. With none or several,
                // nothing is removed.
                if (_lobbyManager.LobbyCount() == 1)
                {
                    var lobbyId = _lobbyManager.GetLobbyId(0);
                    _lobbyManager.DeleteLobby(lobbyId, deleteResult =>
                    {
                        Debug.Log($"#Discord# Delete lobby {deleteResult}");
                    });
                }
            });


            Debug.Log("#Discord# Creating lobby...");

            var lobbyTransaction = _lobbyManager.GetLobbyCreateTransaction();
            // The new public lobby carries the same metadata key and value that the search filters
            // on.
            lobbyTransaction.SetMetadata("soccergame", "soccergame");
            lobbyTransaction.SetType(LobbyType.Public);
            _lobbyManager.CreateLobby(lobbyTransaction, OnLobbyCreateDone);

            _discord.GetOverlayManager().OpenActivityInvite(ActivityActionType.Join, result =>
            {
                Debug.Log("#Discord# Discord::OverlayManager::OpenActivityInvite | Result = " + result);
                if (result == Result.Ok)
                    Debug.Log("#Discord# User is now inviting others to play!");
            });
        }

        /// <summary>
        /// Sends pending lobby network traffic. DiscordManager.Update calls it right after
        /// RunCallbacks.
        /// </summary>
        public void Update() { _lobbyManager.FlushNetwork(); }

        public void UpdateActivity(DiscordRichPresence richPresence)
        {
            ActivityManager activityManager = _discord.GetActivityManager();
            
            
            string state = richPresence.State;
            string details = richPresence.Details;
            int startTimestamp = 0;
            // Timestamps arrive as strings of Unix seconds. An empty or non-numeric string fails
            // TryParse and stays 0, so an unset start time from DiscordRichPresence is sent as 0.
            if (int.TryParse(richPresence.StartTimestamp, out var startTime))
                startTimestamp = startTime;
            int endTimestamp = 0;
            if (int.TryParse(richPresence.EndTimestamp, out var endTime))
                endTimestamp = endTime;

            var activityPacket = new Activity
            {
                Type = ActivityType.Playing,
                State = state,
                Details = details,
                Timestamps =
                {
                    Start = startTimestamp,
                    End = endTimestamp
                },
                Assets =
                {
                    LargeImage = richPresence.LargeImage,
                    LargeText = richPresence.LargeImageText,
                    SmallImage = richPresence.SmallImage,
                    SmallText = richPresence.SmallImageText
                },
                Instance = true
            };

            // The SDK result is only logged, and no outcome reaches the caller.
            activityManager.UpdateActivity(activityPacket, (result) =>
            {
                Debug.Log($"[DiscordManager_Activity::UpdateActivity] Discord# Update Activity {result}");
            });
        }

        public void Dispose(ActivityManager.ClearActivityHandler clearActivityCallback, LobbyManager.DeleteLobbyHandler deleteLobyCallback)
        {
            //Stop activity
            _discord.GetActivityManager().ClearActivity(clearActivityCallback);
            // Uses the lobby stored by OnLobbyCreateDone. The handler passed in is what lets
            // DiscordManager.Dispose stop waiting.
            _lobbyManager.DeleteLobby(_lobby.Id, deleteLobyCallback);
        }

        /// <summary>
        /// On success, keeps the lobby, connects to its network and opens channel 0. On failure, it
        /// only logs and leaves _lobby unset.
        /// </summary>
        void OnLobbyCreateDone(Result result, ref Lobby resultLobby)
        {
            if (result != Result.Ok)
            {
                Debug.LogError("#Discord# Something went wrong!");
                return;
            }

            _lobby = resultLobby;
            _lobbyManager.ConnectNetwork(_lobby.Id);
            _lobbyManager.OpenNetworkChannel(_lobby.Id, 0, true);
        }
    }
}
