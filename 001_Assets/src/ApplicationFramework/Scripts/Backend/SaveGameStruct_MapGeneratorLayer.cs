/*
 * One map layer, wrapping an array of run nodes.
 */
using System;
using BraraVio.UnityProject.DataStructures;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_MapGeneratorLayer
    {
        public SaveGameStruct_RunNode[] Nodes;
    }
}
