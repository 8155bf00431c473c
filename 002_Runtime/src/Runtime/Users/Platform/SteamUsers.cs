/*
 * User backend built on the Steam client. The local user is rebuilt from SteamClient on each
 * request, and friend queries walk the Steam friends list, skipping the local user. Friends get a
 * white colour; only the local user takes the first palette colour. Every method except
 * GetUserProfilePicture calls back synchronously.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Platform;
using Steamworks;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Users.Platform
{
    internal class SteamUsers : IPlatformUsers
    {
        // Colors for users
        private readonly Color[] _userColors;

        public SteamUsers()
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
        }

        /// <summary>
        /// Built anew on each call, so a name or sign-in change in the Steam client shows up on the
        /// next call; IsValid mirrors SteamId.IsValid.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private UserData GetMainUser()
            => new UserData(SteamClient.SteamId.IsValid, SteamClient.SteamId.Value, SteamClient.Name,
                _userColors[0], PlatformId.Steam);
        
        public void Engage(SellarioUsers.EngageCallback callback)
            => callback.Invoke(SellarioUsers.EngageResult.Success, GetMainUser());

        public void GetUser(int index, SellarioUsers.GetUserCallback callback)
        {
            if (index == 0)
                callback.Invoke(SellarioUsers.GetUserResult.Success, GetMainUser());
            else
                callback.Invoke(SellarioUsers.GetUserResult.UserOutOfRange, default);
        }

        public void GetUserProfilePicture(ulong id, SellarioUsers.GetUserProfilePictureCallback callback)
        {
            // The callback runs in a task continuation, so it may execute off the calling thread;
            // if the avatar task faults, reading Result throws inside the continuation and the
            // callback is not invoked.
            SteamFriends.GetLargeAvatarAsync(id).ContinueWith(taskResult =>
            {
                var avatar = taskResult.Result;

                // A null avatar is reported as Error with null bytes.
                if (avatar == null)
                    callback.Invoke(SellarioUsers.GetUserProfilePictureResult.Error, null);
                else
                    callback.Invoke(SellarioUsers.GetUserProfilePictureResult.Success, avatar.Value.Data);
            });
        }

        /// <summary>
        /// Linear search of the friends list; because the local user is skipped, passing one's own
        /// id yields NonExistent, and the first valid match wins.
        /// </summary>
        public void GetFriend(ulong id, SellarioUsers.GetFriendCallback callback)
        {
            foreach (var friend in SteamFriends.GetFriends())
            {
                if (friend.IsMe)
                    continue;

                if (friend.Id.IsValid && friend.Id.Value == id)
                {
                    callback.Invoke(SellarioUsers.GetFriendResult.Success,
                        new UserData(friend.Id.IsValid, id, friend.Name, Color.white, PlatformId.Steam));
                    return;
                }
            }

            callback.Invoke(SellarioUsers.GetFriendResult.NonExistent, default);
        }

        public void GetFriends(SellarioUsers.GetFriendsCallback callback)
        {
            var friends = SteamFriends.GetFriends();
            var userList = new List<UserData>();
            foreach (var friend in friends)
            {
                if (friend.IsMe)
                    continue;
                userList.Add(new UserData(friend.Id.IsValid, friend.Id.Value, friend.Name,
                    Color.white, PlatformId.Steam));
            }
            callback.Invoke(SellarioUsers.GetFriendsResult.Success, userList);
        }

        public void GetOnlineFriends(SellarioUsers.GetFriendsCallback callback)
        {
            var friends = SteamFriends.GetFriends();
            var userList = new List<UserData>();
            foreach (var friend in friends)
            {
                // Like GetFriends, but friends who are not online are also dropped; entries with
                // an invalid id are still included, with IsValid false.
                if (friend.IsMe || !friend.IsOnline)
                    continue;
                userList.Add(new UserData(friend.Id.IsValid, friend.Id.Value, friend.Name,
                    Color.white, PlatformId.Steam));
            }
            callback.Invoke(SellarioUsers.GetFriendsResult.Success, userList);
        }
    }
}
