/*
 * Steam implementation of IPlatform. The constructor starts the Steam client for the configured
 * app id, waits for it to become usable, and records success or failure in InitResult instead of
 * throwing. Afterwards Update pumps Steam callbacks, GetSecondsSinceAppLaunch asks Steam how long
 * the app has been active, and Dispose shuts the client down. Languages are fixed to English.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Steamworks;
using BraraVio.Unity.Runtime.Localization;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Platform
{
    internal class PlatformSteam : IPlatform
    {
        public PlatformId Id => PlatformId.Steam;

        public bool IsConsole => false;

        public PlatformSteam(SellarioGameSpecSteam spec)
        {
            try
            {
                SteamClient.Init(spec.AppId, true);
                // Success is set before the wait; any exception from SteamClient.Init, the wait or
                // the later Init call replaces it with Error in the catch below.
                InitResult = InitCode.Success;

                // Wait for steam
                var sw = Stopwatch.StartNew();
                // Polls every 10 ms and pumps callbacks each time until IsValid holds. After more
                // than 2 seconds it throws into the catch, so the constructor blocks for roughly
                // two seconds at most.
                while (!IsValid())
                {
                    Update();
                    Thread.Sleep(10);

                    if (sw.Elapsed.TotalSeconds > 2)
                    {
                        throw new Exception("Error starting Steam!");
                    }
                }

                sw.Stop();

                Init();
            }
            catch (Exception)
            {
                InitResult = InitCode.Error;
            }
        }

        private void Init()
        {
            var langs = SteamApps.AvailableLanguages;
            var lang = SteamApps.GameLanguage;
        }

        public bool IsValid()
        {
            // Besides a running client, the user must hold the app through a subscription, a free
            // weekend or family sharing.
            if (!SteamClient.IsValid) 
            { 
                return false;
            }

            return SteamApps.IsSubscribed
                || SteamApps.IsSubscribedFromFreeWeekend
                || SteamApps.IsSubscribedFromFamilySharing;
        }

        public void Update()
        {
            SteamClient.RunCallbacks();
        }

        public void Dispose()
        {
            SteamClient.Shutdown();
        }

        public LanguageIso GetPreferredLanguage()
        {
            return LanguageIso.En;
        }

        public LanguageIso[] GetAvailableLanguages()
        {
            return new LanguageIso[] { LanguageIso.En };
        }
        public ulong GetSecondsSinceAppLaunch()
        {
            return SteamUtils.SecondsSinceAppActive;
        }

        public void SetWindowMode(WindowMode mode)
        {
            Screen.SetResolution((int)mode.Width, (int)mode.Height, mode.Fullscreen);
        }

        public InitCode InitResult { get; }

        public enum InitCode : ushort
        {
            Error   = 0,
            Success = 1,
        }
    }
}
