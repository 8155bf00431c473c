/*
 * Minimal IPlatform for the standalone PC build. It reports the Standalone id and not a console,
 * offers English as both the preferred and the only available language, and reports zero seconds
 * since launch. Window modes are applied through Unity's Screen.SetResolution, and Update and
 * Dispose do nothing.
 */
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Localization;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Platform
{
    internal class PlatformPcStandalone : IPlatform
    {
        public PlatformId Id => PlatformId.Standalone;

        public bool IsConsole => false;

        public PlatformPcStandalone()
        {
        }

        public void Update() { }
        public void Dispose() { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LanguageIso GetPreferredLanguage()
        {
            return LanguageIso.En;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LanguageIso[] GetAvailableLanguages()
        {
            return new LanguageIso[1] { LanguageIso.En };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ulong GetSecondsSinceAppLaunch()
        {
            return 0;
        }

        public void SetWindowMode(WindowMode mode)
        {
            // Width and Height are cast to int before being passed to Unity.
            Screen.SetResolution((int)mode.Width, (int)mode.Height, mode.Fullscreen);
        }
    }
}
