/*
 * Fills the tutorial settings by reading a subset of values from the MasterController singleton's
 * mapSettingsActsDictionary, passing 1 as the last argument of each lookup. A few values are set
 * as literals instead of read from the sheet. Fields not assigned here, such as layer counts, node
 * percentages and biome probabilities, keep whatever MapSettingsActs gives them.
 */
using System.Collections.Generic;

using Characters;

/// <summary>
/// Settings de la actual destinadas a la configuración del mapa y la probabilidad de aparición de todos 
/// los nodos del mapa
/// </summary>
public class MapSettingActTutorial : MapSettingsActs
{
    /// <summary>
    /// The dictionary must already be filled when this constructor runs, because every lookup
    /// happens here.
    /// </summary>
    public MapSettingActTutorial()
    {
        // The list holds a single tutorial tank entry under the code "ED1", which is the same code
        // the act-three list gives its base tank, and it uses the "Tank Normal %" weight.
        enemyConfigAct = new List<EnemyConfig>
        {
            new EnemyConfig(new TankBaseEnemyTutorial(), "ED1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary,"Tank Normal %",1))
        };

        //minimo por ciento de enemigos en combate
        minPercentajeEnemiesInLevel = 100;

        //minimo por ciento de objetivos en combate
        minPercentajeObjectivesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minPercentajeObjectivesInLevel", 1);

        // The turn budgets here are literals, so the sheet cannot change them for the tutorial.
        turnsPerEnemy = 2;
        // The f suffix makes this a float literal, so the value stays fractional rather than being
        // truncated.
        turnsPerTile = 0.1f;


        // The module percentages are read like in the act classes but use 1 as the last argument.
        percentajeWeapon = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Weapon %", 1);
        percentajeSpecialAbility = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Special Ability %", 1);
        percentajeCore = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Core %", 1);

        // Each entry pairs a weight with module levels 1 to 3, in the same way as the act-three
        // list.
        weightModuleLevel = new List<WeightLevelModule>
        {
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 1 %", 1), 1),
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 2 %", 1), 2),
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 3 %", 1), 3),
        };

        // The reward values are integer casts, so fractional sheet entries lose their decimals.
        levelCompletedCurrencyReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelCompletedCurrencyReward", 1);
        levelEnemyKilledCurrencyReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelEnemyKilledCurrencyReward", 1);
        levelRewardPerOptimalTurn = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelRewardPerOptimalTurn", 1);

        levelCompletedExperienceReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelCompletedExperienceReward", 1);
        levelEnemyKilledExperienceReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelEnemyKilledExperienceReward", 1);

        // The module cap and the building values are read with the same act argument of 1.
        maxNumberOfModulesPerCombat = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxNumberOfModulesPerCombat", 1);

        buildingDestroyedMoney = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "buildingDestroyedMoney", 1);
        buildingDestroyedLessHealth = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "buildingDestroyedLessHealth", 1);
    }
}
