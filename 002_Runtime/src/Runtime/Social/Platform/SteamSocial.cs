using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Internal.Utils;
using BraraVio.Unity.Runtime.Users;
using ZaltaVio.Runtime.Internal.PC.Steam.Core;
using Steamworks;
using BraraVio.Unity.Runtime.Internal.PC.Discord;

namespace BraraVio.Unity.Runtime.Social.Platform
{
    /// <summary>
    /// Steam backend for social features, advertising only RichPresence. The constructor subscribes
    /// to remote play session events, so Dispose has to be called to unsubscribe, otherwise those
    /// events keep this instance referenced and keep calling it.
    /// </summary>
    internal class SteamSocial : IPlatformSocial
    {
        public SellarioSocial.Features SupportedFeatures { get; }

        public SteamSocial()
        {
            SupportedFeatures = SellarioSocial.Features.RichPresence;
            SteamRemotePlay.OnSessionConnected += OnSessionConnected;
            SteamRemotePlay.OnSessionDisconnected += OnSessionDisconnected;
        }

        public void Dispose()
        {
            SteamRemotePlay.OnSessionConnected -= OnSessionConnected;
            SteamRemotePlay.OnSessionDisconnected -= OnSessionDisconnected;
        }

        /// <summary>
        /// Builds a new Steam and a new Discord rich presence wrapped together on every call.
        /// </summary>
        public IRichPresence RichPresence()
            => new MultiRichPresence(new IRichPresence[] { new SteamRichPresence(), new DiscordRichPresence() });
        /// <summary>
        /// Clears only the Steam side. Discord presence set through RichPresence() is not touched
        /// here.
        /// </summary>
        public void ClearRichPresence()
            => SteamFriends.ClearRichPresence();

        /// <summary>
        /// The user's Id is sent as a Steam id, so this only makes sense for users that came from
        /// the Steam backend.
        /// </summary>
        public bool SendRemotePlayInvite(UserData user)
            => SteamRemotePlay.SendInvite(user.Id);

        /// <summary>
        /// Invalid sessions are logged and dropped. Valid ones are only passed on once the
        /// connecting user has been found as a friend.
        /// </summary>
        private void OnSessionConnected(Steamworks.Data.RemotePlaySession session)
        {
            // Check if SteamRemotePlay says the session is valid
            if (!session.IsValid)
            {
                SellarioLogger.BeginError($"SteamSocial::OnSessionConnected found an invalid session:")
                    .NewLine($"\tSession ID: {session.Id}")
                    .NewLine($"\tSession user ID: {session.SteamId}")
                    .Log();
                    
                return;
            }

            // Get user information respective to session ID
            SellarioUsers.GetFriend(session.SteamId, (res, friend) =>
            {
                // Check if there has been an error with Steam in retrieving session user information
                if (res != SellarioUsers.GetFriendResult.Success)
                {
                    // Nothing we can really do about it, other than logging
                    SellarioLogger.BeginError($"SteamSocial::OnSessionConnected failed to get the user connecting:")
                        .NewLine($"\tResult: {res}")
                        .NewLine($"\tSession ID: {session.Id}")
                        .NewLine($"\tSession user ID: {session.SteamId}")
                        .NewLine($"\tUsername: {friend.Username}")
                        .Log();
                        
                    return;
                }
                
                // If everything is good, log that we have a new remote play session candidate
                SellarioLogger.BeginDebug("SteamSocial::OnSessionConnected new session:")
                    .NewLine($"\tSession ID: {session.Id}")
                    .NewLine($"\tSession user ID: {session.SteamId}")
                    .NewLine($"\tUsername: {friend.Username}")
                    .Log();
                
                // If there has been no error on getting the user information, we can call the event on SELLARIO
                SellarioSocial.OnRemotePlaySessionConnected_Call(session.Id, friend);
            });
        }

        /// <summary>
        /// Same validity check as on connect.
        /// </summary>
        private void OnSessionDisconnected(Steamworks.Data.RemotePlaySession session)
        {
            // Check if SteamRemotePlay says the session is valid
            if (!session.IsValid)
            {
                SellarioLogger.BeginError("SteamSocial::OnSessionDisconnected found an invalid session:")
                    .NewLine($"\tSession ID: {session.Id}")
                    .NewLine($"\tSession user ID: {session.SteamId}")
                    .Log();
                    
                return;
            }

            // Get user information respective to session ID
            SellarioUsers.GetFriend(session.SteamId, (res, friend) =>
            {
                // Error or not, we will close the session anyway, but we will warn the dev that there has been an error
                if (res != SellarioUsers.GetFriendResult.Success)
                {
                    SellarioLogger.BeginError($"SteamSocial::OnSessionDisconnected failed to get the user disconnecting:")
                        .NewLine($"\tResult: {res}")
                        .NewLine($"\tSession ID: {session.Id}")
                        .NewLine($"\tSession user ID: {session.SteamId}")
                        .NewLine($"\tUsername: {friend.Username}")
                        .NewLine("\t[We are closing session anyway]")
                        .Log();
                }
                
                // Log that we have a closing remote play session candidate
                SellarioLogger.BeginDebug("SteamSocial::OnSessionDisconnected closing session:")
                    .NewLine($"\tSession ID: {session.Id}")
                    .NewLine($"\tSession user ID: {session.SteamId}")
                    .NewLine($"\tUsername: {friend.Username}")
                    .Log();

                // Anyway, we will call the event on SELLARIO so the session can be closed
                SellarioSocial.OnRemotePlaySessionDisconnected_Call(session.Id, friend);
            });
        }
    }
}
