/*
 * Exposes a single static game-controls instance through Get, alongside a marker attribute that
 * can be placed only on classes.
 */
using System;
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Common.Controls
{
    internal static class GameControls
    {
        static ISellarioGameControls _controls;

        public static void Init()
        {
        }

        public static ISellarioGameControls Get()
        {
            return _controls;
        }
    }
    
    [AttributeUsage(AttributeTargets.Class)]
    public class SellarioGameControlsAttribute : Attribute
    {
    }
}
