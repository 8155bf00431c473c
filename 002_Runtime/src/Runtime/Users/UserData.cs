/*
 * Immutable description of one platform user; default(UserData) has IsValid false, Id 0 and a null
 * Username, which backends return on failure.
 */
using BraraVio.Unity.Runtime.Platform;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Users
{
    public readonly struct UserData
    {
        public readonly bool IsValid;
        public readonly ulong Id;
        public readonly string Username;
        public readonly PlatformId Platform;
        public readonly Color Color;

        /// <summary>
        /// The argument order puts color before platform.
        /// </summary>
        internal UserData(bool valid, ulong id, string username, Color color, PlatformId platform)
        {
            IsValid = valid;
            Id = id;
            Username = username;
            Color = color;
            Platform = platform;
        }
    }
}
