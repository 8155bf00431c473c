/// <summary>
/// Music track identifiers as const strings, each with the msc_ prefix: main menu, three node map
/// tracks, six combat tracks, two boss tracks, two boss-defeated variants and credits.
/// </summary>
public static class MusicStrings
{
    public const string MAIN_MENU = "msc_MainMenu";
    public const string NODE_MAP_1 = "msc_NodeMap1";
    public const string NODE_MAP_2 = "msc_NodeMap2";
    public const string NODE_MAP_3 = "msc_NodeMap3";
    /// <summary>
    /// Combat tracks run from COMBAT_1 to COMBAT_6, with matching msc_CombatN values.
    /// </summary>
    public const string COMBAT_1 = "msc_Combat1";
    public const string COMBAT_2 = "msc_Combat2";
    public const string COMBAT_3 = "msc_Combat3";
    public const string COMBAT_4 = "msc_Combat4";
    public const string COMBAT_5 = "msc_Combat5";
    public const string COMBAT_6 = "msc_Combat6";
    public const string BOSS1 = "msc_Boss1";
    public const string BOSS2 = "msc_Boss2";
    public const string BOSS_DEFEATED = "msc_BossDefeated";
    public const string BOSS_DEFEATED_LONG = "msc_BossDefeatedLong";
    public const string CREDITS = "msc_Credits";
}
