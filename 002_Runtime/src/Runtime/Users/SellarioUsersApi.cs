/*
 * Platform contract for user access: engaging a user, fetching users by index, profile pictures
 * and friends by id, and friend lists, all through SellarioUsers callbacks.
 */
namespace BraraVio.Unity.Runtime.Users
{
    internal interface IPlatformUsers
    {
        void Engage(SellarioUsers.EngageCallback callback);
        void GetUser(int index, SellarioUsers.GetUserCallback callback);
        void GetUserProfilePicture(ulong id, SellarioUsers.GetUserProfilePictureCallback callback);
        void GetFriend(ulong id, SellarioUsers.GetFriendCallback callback);
        void GetFriends(SellarioUsers.GetFriendsCallback callback);
        void GetOnlineFriends(SellarioUsers.GetFriendsCallback callback);
    }
}
