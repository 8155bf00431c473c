/*
 * Defines the platform abstraction the game queries for identity, console status, languages and
 * uptime, and uses to change the window through a WindowMode of size plus fullscreen and
 * borderless flags.
 */
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Localization;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Platform
{
    public interface IPlatform
    {
        PlatformId Id { get; }
        bool IsConsole { get; }

        LanguageIso GetPreferredLanguage();
        LanguageIso[] GetAvailableLanguages();

        /// Returns the seconds that have passed since this application started running.
        ulong GetSecondsSinceAppLaunch();
        
        void SetWindowMode(WindowMode mode);
    }

    public enum PlatformId : ushort
    {
        Standalone,
        Steam,
        PS4,
        XboxOne,
        Switch,
    }

    public struct WindowMode
    {
        public uint Width;
        public uint Height;
        public bool Fullscreen;
        public bool Borderless;
    }
}
