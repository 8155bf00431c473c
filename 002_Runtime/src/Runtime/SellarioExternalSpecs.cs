/*
 * Collects the game's startup configuration into one SellarioGameSpec: game identity and version,
 * achievement setup, overrides, and sections for Steam, PS4, Switch and Discord, each with its own
 * Enabled flag.
 */
using BraraVio.Unity.Runtime.Common.LocalAchievements;
using UnityEngine;

namespace BraraVio.Unity.Runtime
{
    public struct AchievementsSpec
    {
        /// <summary>
        /// The local achievements UI logs an error when this canvas is null; the PC and Steam
        /// achievement code reads AchievementIds.
        /// </summary>
        public ILocalAchievementCanvas LocalAchievementsCanvas;
        public Achievements.AchievementId[] AchievementIds;
    }

    public struct ExternalSpecDiscord
    {
        public bool Enabled;
        public long AppId;
        public string MainLobbyName;
    }

    public struct GameData
    {
        public string Title;
        public string Developer;
        public string Publisher;
        public uint VersionMajor;
        public uint VersionMinor;
    }

    public struct SellarioGameSpec
    {
        public GameData GameData;
        public AchievementsSpec Achievements;
        public Overrides Overrides;

        public SellarioGameSpecSteam Steam;
        public SellarioGameSpecPs4 Ps4;
        public SellarioGameSpecSwitch Switch;
        public ExternalSpecDiscord Discord;
    }

    public struct SellarioGameSpecSteam
    {
        public bool Enabled;
        public uint AppId;
        public bool UseSteamCloud;
    }

    public struct SellarioGameSpecPs4
    {
        public bool Enabled;
    }

    public struct SellarioGameSpecSwitch
    {
        public bool Enabled;
    }

    public struct Overrides
    {
        /// <summary>
        /// Flag paired with UserColorArray below, which holds the override colors.
        /// </summary>
        public bool OverrideUserColorArray;
        public Color[] UserColorArray;
    }
}
