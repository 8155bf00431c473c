/*
 * Weight pair for one objective type, which is stored as a raw uint.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_MapGeneratorObjectiveWeight
    {
        public float Weight;
        public float WeightToDivide;
        public uint ObjectiveType;
    }
}
