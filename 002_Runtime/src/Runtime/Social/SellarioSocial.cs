using System;
using BraraVio.Unity.Runtime.Users;

namespace BraraVio.Unity.Runtime.Social
{
    public static class SellarioSocial
    {
        /// <summary>
        /// Set by Register, and a second Register replaces the first. Every public call below
        /// dereferences it, so using them before registration throws NullReferenceException.
        /// </summary>
        private static IPlatformSocial _implementation;

        // Optional. Assigns a callback function invoked when the local player has successfully connected to another player's game through Remote Network Play
        public static RemotePlaySessionCallback OnRemotePlaySessionConnected { get; set; }

        // Optionally assigns a callback function invoked when a local player has disconnected from another player's game through Remote Network Play
        public static RemotePlaySessionCallback OnRemotePlaySessionDisconnected { get; set; }

        /// <summary>
        /// Values are bit masks combined with bitwise OR. Basic is zero, so it is contained in
        /// every mask.
        /// </summary>
        [Flags]
        public enum Features : short
        {
            Basic = 0,
            Screenshots = 1 << 0,
            RemotePlay = 1 << 1,
            RichPresence = 3
        }
        
        public delegate void RemotePlaySessionCallback(uint sessionId, UserData user);

        #region Interface

        internal static void Register(IPlatformSocial implementation)
        {
            _implementation = implementation;
        }

        /// <summary>
        /// Returns the bitflags of supported event types.
        /// </summary>
        /// <returns></returns>
        public static Features GetSupportedFeatures()
        {
            return _implementation.SupportedFeatures;
        }

        /// <summary>
        /// Whether or not given event types are supported.
        /// </summary>
        /// <param name="features"></param>
        /// <returns></returns>
        public static bool AreFeaturesSupported(Features features)
        {
            // True only when every requested bit is present. For example, supported Screenshots
            // (1) with requested Screenshots|RemotePlay (3) gives 1 & 3 = 1, not 3, so the result
            // is false. Basic always passes.
            return (_implementation.SupportedFeatures & features) == features;
        }

        /// <summary>
        /// Invites a user to connect to this instance of the Remote Network Play Session. 
        /// The OnRemotePlaySessionConnected method will be called for the remote user once the invitation has been accepted.
        ///
        /// The user will be presented with text and UI asking them to accept the invite and launch the session. This can only be invoked 
        /// by a host. This can fail if this host doesn't qualify for invites, the user being invited doesn't qualify for invites, or there 
        /// is no session information (usually meaning you're not in a session).
        /// </summary>
        /// <param name="user">The user we want to invite into this instance of the session.</param>
        /// <returns></returns>
        public static bool SendRemotePlayInvite(UserData user)
        {
            return _implementation.SendRemotePlayInvite(user);
        }

        /// <summary>
        /// Invocation is skipped when no callback is assigned, so the platform layer can report
        /// sessions unconditionally.
        /// </summary>
        internal static void OnRemotePlaySessionConnected_Call(uint sessionId, UserData user)
        {
            OnRemotePlaySessionConnected?.Invoke(sessionId, user);
        }

        internal static void OnRemotePlaySessionDisconnected_Call(uint sessionId, UserData user)
        {
            OnRemotePlaySessionDisconnected?.Invoke(sessionId, user);
        }

        /// <summary>
        /// Interface for setting and clearing active rich presence. Used to represent the user's overall status
        /// when they are in a game, such as which map they are playing or which level they are on.
        /// </summary>
        public static class RichPresence
        {
            /// <summary>
            /// Gets a rich presence handle, which you can use to assign rich
            /// presence information. From here you can edit, remove, and release the
            /// rich presence handle, closing rich presence information
            /// </summary>
            /// <returns></returns>
            public static IRichPresence Begin()
            {
                // Each call asks the registered implementation for a handle.
                return _implementation.RichPresence();
            }
        }
        #endregion
    }
}
