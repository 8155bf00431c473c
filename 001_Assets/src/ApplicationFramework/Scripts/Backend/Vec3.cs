using System;
using UnityEngine;

namespace BraraVio.UnityProject.DataStructures
{
    // Serializable copy of a Vector3 for the save structs
    [Serializable]
    public struct Vec3
    {
        public float X;
        public float Y;
        public float Z;

        public Vec3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vec3(Vector3 vector) : this(vector.x, vector.y, vector.z)
        {
        }
    }
}
