/*
 * Collects file names and paths used for saving and loading: save file names, XML stats names that
 * begin with a slash so they can be appended to a directory, and Resources-relative paths for
 * audio, level CSVs, localization and stats.
 */
using UnityEngine;

public static class AppPaths
{
    public const string SAVE_FILE_NAME = "Save";
    public const string GAME_OPTIONS_SAVE_FILE_NAME = "GameOptionsSave";
    public const string UNLOCKABLES_SAVE_FILE_NAME = "UnlockablesSave";
    public const string PLAYER_STATS_XLM_FILE_NAME = "/stats.xml";
    
    /// <summary>
    /// Builds the name by concatenation, so "3" gives "/runStats3.xml"; a null argument
    /// concatenates as empty, giving "/runStats.xml".
    /// </summary>
    public static string GET_RUN_STATS_XML_FILE_NAME(string currentRun) {
        return "/runStats" + currentRun + ".xml";
    }
    
    public static string GET_LEVEL_STATS_XML_FILE_NAME(string currentLevel) {
        return "/levelStats" + currentLevel + ".xml";
    }
    
    /// <summary>
    /// Both fields are read once, when the class is first initialised, and keep that path
    /// afterwards. STREAMING_ASSETS_PATH points to an XMLDATA folder inside persistentDataPath.
    /// </summary>
    public static readonly string PERSISTENT_DATA = Application.persistentDataPath;
    public static readonly string STREAMING_ASSETS_PATH = Application.persistentDataPath + "/XMLDATA";

    public const string PATH_AUDIOMIXER = "Audio/Mixer/AudioMixer";
    public const string PATH_RESOURCE_SFX = "Audio/Sfx";
    public const string PATH_RESOURCE_MUSIC = "Audio/Music";
    
    // CSV  
    public const string PATH_RESOURCES_CSV_LEVEL_LAYOUTS_BASE = "Levels/LayoutsBase/";
    /// <summary>
    /// The quadrant paths end with a slash so a file name can be appended directly; Resources paths
    /// are given without the file extension.
    /// </summary>
    public const string PATH_RESOURCES_CSV_Q2 = "Levels/Quadrants/Q2/";
    public const string PATH_RESOURCES_CSV_Q3 = "Levels/Quadrants/Q3/";
    public const string PATH_RESOURCES_CSV_Q4 = "Levels/Quadrants/Q4/";
    public const string PATH_RESOURCES_CSV_Q5 = "Levels/Quadrants/Q5/";

    public const string PATH_RESOURCES_CSV_PLANET_NAMES = "PlanetNamesCSV";
    public const string PATH_RESOURCES_CSV_LOCALIZATION = "Localization/Localization";
    public const string PATH_RESOURCES_CSV_STATS_MAP_SETTINGS_ACTS = "Stats/MapSettingsActs";
    public const string PATH_RESOURCES_CSV_STATS_ENEMIES_WEAPONS_SA = "Stats/EnemiesWeaponsSA";
    public const string PATH_RESOURCES_CSV_STATS_CORE_PILOTS_MECHS = "Stats/CoresPilotsMechs";
}
