/*
 * Declares FPS severity levels and counter operation modes as byte-sized enums, plus a singleton
 * FPS counter component limited to one per GameObject.
 */
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Input;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace BraraVio.Unity.Runtime.Common.FpsCounter
{
    public enum FPSLevel : byte
    {
        Normal,
        Warning,
        Critical
    }

    public enum OperationMode : byte
    {
        Disabled,
        Background,
        Normal
    }

    [DisallowMultipleComponent]
    public class SellarioFpsCounter : SingletonBehaviour<SellarioFpsCounter>
    {
    }
}
