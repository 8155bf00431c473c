/*
 * User backend for builds without a platform service. It exposes one local user with id 0, named
 * "Player", coloured with the first entry of either the game spec's override array or a built-in
 * eight-colour palette. Every callback runs synchronously before the method returns, and friend
 * and profile-picture queries answer InvalidOperation.
 */
using BraraVio.Unity.Runtime.Platform;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Users.Platform
{
    internal class StandaloneUsers : IPlatformUsers
    {
        private readonly UserData _localUser;
        private readonly Color[] _userColors;
        
        internal StandaloneUsers()
        {
            // Check if we want to use custom user colors
            if (SellarioGame.GetSpec().Overrides.OverrideUserColorArray)
                _userColors = SellarioGame.GetSpec().Overrides.UserColorArray;
            else
                _userColors = new []{
                    new Color(1f, 0.36f, 0.32f),
                    new Color(0.2f, 0.38f, 1f),
                    new Color(0.3f, 1f, 0.23f),
                    new Color(1f, 0.94f, 0.01f),
                    new Color(1f, 0.38f, 1f),
                    new Color(0.38f, 1f, 1f),
                    new Color(0f, 0.48f, 0.19f),
                    new Color(1f, 0.71f, 0.43f),
                };
            
            // Create main player data structure
            _localUser = new UserData(true, 0, "Player", _userColors[0],
                PlatformId.Standalone);
        }
        
        public void Engage(SellarioUsers.EngageCallback callback)
        {
            callback.Invoke(SellarioUsers.EngageResult.Success, _localUser);
        }

        public void GetUser(int index, SellarioUsers.GetUserCallback callback)
        {
            // Any index other than 0, negatives included, gets UserOutOfRange and a default
            // UserData whose IsValid is false.
            if (index != 0) // Only one local player on PC
            {
                callback.Invoke(SellarioUsers.GetUserResult.UserOutOfRange, default);
                return;
            }
            callback.Invoke(SellarioUsers.GetUserResult.Success, _localUser);
        }
        
        public void GetUserProfilePicture(ulong id, SellarioUsers.GetUserProfilePictureCallback callback)
            => callback.Invoke(SellarioUsers.GetUserProfilePictureResult.InvalidOperation, null);

        public void GetFriend(ulong id, SellarioUsers.GetFriendCallback callback)
            => callback.Invoke(SellarioUsers.GetFriendResult.InvalidOperation, default);

        /// <summary>
        /// An empty array rather than null is passed, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public void GetFriends(SellarioUsers.GetFriendsCallback callback)
            => callback.Invoke(SellarioUsers.GetFriendsResult.InvalidOperation, new UserData[]{});

        public void GetOnlineFriends(SellarioUsers.GetFriendsCallback callback)
            => callback.Invoke(SellarioUsers.GetFriendsResult.InvalidOperation, new UserData[]{});
    }
}
