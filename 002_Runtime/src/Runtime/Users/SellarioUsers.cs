/*
 * Static facade over the registered user backend for engaging the local user, fetching users by
 * index and querying friends, each answered through a callback with its own result enum. Register
 * must run before any other call, since every forwarder dereferences the shared field directly.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Users
{
    /*
     * This is the main interface for any game client to access all the user management functionalities
     * provided by SELLARIO.
     */
    public static class SellarioUsers
    {
        #region Internal utilities
        /// <summary>
        /// Null until Register; replaced wholesale by any later Register call.
        /// </summary>
        private static IPlatformUsers _implementation;

        internal static void Register(IPlatformUsers implementation)
            => _implementation = implementation;

        #endregion Internal utilities

        #region Main user management API
        
        public enum EngageResult : ushort {Success, Error}
        public delegate void EngageCallback(EngageResult res, UserData user);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Engage(EngageCallback callback)
            => _implementation.Engage(callback);
        
        /// <summary>
        /// StandaloneUsers and SteamUsers pass default(UserData), whose IsValid is false, with a
        /// failure result, so test res before using the user.
        /// </summary>
        public enum GetUserResult : ushort {Success, Error, InvalidOperation, UserNotConnected, UserOutOfRange}
        public delegate void GetUserCallback(GetUserResult res, UserData user);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetUser(int index, GetUserCallback callback)
            => _implementation.GetUser(index, callback);
        
        public enum GetUserProfilePictureResult : ushort {Success, Error, NonExistent, InvalidOperation}
        public delegate void GetUserProfilePictureCallback(GetUserProfilePictureResult res, byte[] imageBytes);
        /// <summary>
        /// Answers InvalidOperation with null bytes immediately and does not consult the registered
        /// backend, so SteamUsers.GetUserProfilePicture is not reached through this method.
        /// </summary>
        public static void GetUserProfilePicture(ulong id, GetUserProfilePictureCallback callback)
            => callback.Invoke(GetUserProfilePictureResult.InvalidOperation, null);

        #endregion Main user management API
        
        #region Friend API

        public enum GetFriendResult : ushort {Success, Error, NonExistent, InvalidOperation}

        public delegate void GetFriendCallback(GetFriendResult res, UserData friend);

        /// <summary>
        /// SteamSocial resolves remote-play session users through this: on connect, any non-Success
        /// result stops the event; on disconnect, the event fires anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetFriend(ulong id, GetFriendCallback callback)
            => _implementation.GetFriend(id, callback);
        
        public enum GetFriendsResult : ushort {Success, Error, InvalidOperation}

        public delegate void GetFriendsCallback(GetFriendsResult res, IEnumerable<UserData> friends);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetFriends(GetFriendsCallback callback)
            => _implementation.GetFriends(callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetOnlineFriends(GetFriendsCallback callback)
            => _implementation.GetOnlineFriends(callback);
        
        #endregion Friend API
    }
}
