/*
 * Immutable pairing of a UserData with a Color; only code in this assembly can construct it.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Users
{
    public readonly struct LocalUserData
    {
        public readonly UserData Data;
        public readonly Color Color;

        internal LocalUserData(UserData data, Color color)
        {
            Data = data;
            Color = color;
        }
    }
}
