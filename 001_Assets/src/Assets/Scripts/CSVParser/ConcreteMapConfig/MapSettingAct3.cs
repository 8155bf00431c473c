/*
 * Fills the act-three map settings by reading each tunable value from the MasterController
 * singleton's mapSettingsActsDictionary, passing 3 as the last argument of every lookup. The
 * values cover map layout, node placement, biome chances, weighted objective and enemy lists,
 * difficulty modifiers, turn budgets, module drops and rewards. All work happens in the
 * constructor, and the results are copied into fields inherited from MapSettingsActs. The
 * dictionary must therefore be filled before the object is created, and an existing instance does
 * not follow later edits to the dictionary.
 */
using System.Collections.Generic;

using Characters;

/// <summary>
/// Settings de la actual destinadas a la configuración del mapa y la probabilidad de aparición de todos 
/// los nodos del mapa
/// </summary>
public class MapSettingAct3 : MapSettingsActs
{
    /// <summary>
    /// Each field is looked up by a fixed sheet key, so renaming a column in the sheet means
    /// changing the matching string here.
    /// </summary>
    public MapSettingAct3()
    {
        // The (int) cast truncates toward zero, so a sheet value of 4.7 becomes 4 layers; the same
        // applies to every other cast lookup in this constructor.
        minNumberOfLayers = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minNumberOfLayers", 3);
        // No check here keeps maxNumberOfLayers at or above minNumberOfLayers, so the sheet itself
        // has to keep that order.
        maxNumberOfLayers = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxNumberOfLayers", 3);

        //Planet types
        eventNodePercentaje = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "eventNodePercentaje", 3);
        // The event and store percentages are read independently, and nothing here makes them sum
        // to any total.
        storeNodePercentaje = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "storeNodePercentaje", 3);

        //Random generator of events or stores
        soonestLayerEventNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "soonestLayerEventNode", 3);
        // Together with soonestLayerEventNode, this pair bounds how many layers apart event nodes
        // may be; the bounds are stored as read, without any ordering check.
        minDistanceLayerEventNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minDistanceLayerEventNode", 3);
        // An integer cast, like the minimum, so a fractional sheet entry loses its decimals before
        // use.
        maxDistanceLayerEventNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxDistanceLayerEventNode", 3);

        // The store placement values mirror the three event values above, using their own sheet
        // keys.
        soonestLayerStoreNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "soonestLayerStoreNode", 3);
        // The minimum and maximum store distances are not checked against each other here.
        minDistanceLayerStoreNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minDistanceLayerStoreNode", 3);
        // This is the last of the integer-cast node placement values; the biome values that follow
        // are not cast.
        maxDistanceLayerStoreNode = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxDistanceLayerStoreNode", 3);

        //Planet bioma percents
        snowProbability = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "snowProbability", 3);
        // The biome probabilities skip the int cast and keep any fractional part, so a value such
        // as 12.5 stays 12.5.
        desertProbability = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "desertProbability", 3);
        // Like the other biome values, this probability is not checked against the rest to make
        // the four add up to any total.
        grassProbability = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "grassProbability", 3);
        // The lava value completes the four biome probabilities, and each one comes from its own
        // key.
        lavaProbability = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "lavaProbability", 3);

        //Objective types
        weightObjectivesList = new List<WeightObjectives>
        {
            new WeightObjectives((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "WeightDestAll", 3), 5, RunNodeTypeCombat.ObjectiveType.DestroyAll),
            new WeightObjectives((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "WeightDestObj", 3), 5, RunNodeTypeCombat.ObjectiveType.DestroyObjective),
            new WeightObjectives((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "WeightDefend", 3), 5, RunNodeTypeCombat.ObjectiveType.Defend),
            new WeightObjectives((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "WeightFlee", 3), 5, RunNodeTypeCombat.ObjectiveType.Flee)
        };

        //Enemy Act Configs
        tilesPerEnemyVariety = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "tilesPerEnemyVariety", 3);
        // The enemy variety cap is read alongside tilesPerEnemyVariety and is truncated to an int
        // in the same way.
        maxEnemyVarietyInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxEnemyVarietyInLevel", 3);

        // Each entry pairs a fresh enemy entity instance with a short code string and an integer
        // weight from a sheet key ending in "%". The four boss entries use a literal 0 as their
        // weight instead of a sheet value, so no sheet edit can change them. The list order groups
        // enemies by family, and any code that indexes this list depends on that order.
        enemyConfigAct = new List<EnemyConfig>{
            new EnemyConfig(new ScorpionBaseEnemyEntity(), "EM1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Escorpión Normal %", 3)),
            new EnemyConfig(new ScorpionAttractEnemyEntity(), "EM2", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Escorpión Root %", 3)),
            new EnemyConfig(new ScorpionWideEnemyEntity(), "EM3", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Escorpión Ancho %", 3)),

            new EnemyConfig(new TankBaseEnemyEntity(), "ED1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Tank Normal %", 3)),
            new EnemyConfig(new TankAreaEnemyEntity(), "ED2", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Tank Area %", 3)),
            new EnemyConfig(new TankPushEnemyEntity(), "ED3", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Tank Push %", 3)),

            new EnemyConfig(new ChargerLaserEnemyEntity(), "EC1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Charger Line %", 3)),
            new EnemyConfig(new ChargeAreaEnemyEntity(), "EC2", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Charger Area %", 3)),
            new EnemyConfig(new ChargeFlameThrowerEnemyEntity(), "EC3", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Charger Flamethrower %", 3)),

            new EnemyConfig(new JetDashEnemyEntity(), "EJ1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Jet Dash %", 3)),
            new EnemyConfig(new JetBomberEnemyEntity(), "EJ2", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Jet Bomber %", 3)),
            new EnemyConfig(new JetKamikazeEnemyEntity(), "EJ3", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Jet Kamikaze %", 3)),

            new EnemyConfig(new SpiderHealEntity(), "ES1", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Spider Healer %", 3)),
            new EnemyConfig(new SpiderHeatOrColdEntity(), "ES2", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Spider Heat/Cold %", 3)),
            new EnemyConfig(new SpiderRootEntity(), "ES3", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Spider Teleport %", 3)),

            new EnemyConfig(new EnemyBasicTurretEntity(), "ETB", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Basic Turret %", 3)),
            new EnemyConfig(new EnemyFlamethrowerTurretEntity(), "ETF", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Flamethrower Turret %", 3)),
            new EnemyConfig(new EnemyMorterTurretEntity(), "ETM", (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Morter Turret %", 3)),

            new EnemyConfig(new Boss1Entity(), "EBO1", 0),
            new EnemyConfig(new Boss2ColdEntity(), "EBO2COLD", 0),
            new EnemyConfig(new Boss2HotEntity(), "EBO2HOT", 0),
            new EnemyConfig(new Boss3Entity(), "EBO3", 0)
        };

        //minimo por ciento de enemigos en combate
        minPercentajeEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minPercentajeEnemiesInLevel", 3);

        //minimo por ciento de objetivos en combate
        minPercentajeObjectivesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "minPercentajeObjectivesInLevel", 3);

        //modificador de dificultad 
        modifierPerLevelCompleted = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "modifierPerLevelCompleted", 3);

        // The health bonus per act is truncated to an int, so fractional bonuses from the sheet
        // are dropped.
        extraEnemyHealthPerAct = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "extraEnemyHealthPerAct", 3);
        // The damage bonus is read the same way as the health bonus, under its own key.
        extraEnemyDamagePerAct = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "extraEnemyDamagePerAct", 3);

        // The death modifier is cast to int like modifierPerLevelCompleted above.
        modifierPerMechaDeath = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "modifierPerMechaDeath", 3);
        // This midpoint is stored as an int, so a sheet value of 2.5 becomes 2.
        middlePointmodifierPerHealthMean = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "middlePointmodifierPerHealthMean", 3);

        // The module-level midpoint is read and truncated in the same way as the health midpoint.
        middlePointmodifierPerLevelModulesMean = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "middlePointmodifierPerLevelModulesMean", 3);

        // The turn budget values are not cast, so fractional rates survive; the tutorial class
        // relies on this by setting turnsPerTile to 0.1.
        turnsPerEnemy = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "turnsPerEnemy", 3);
        // This keeps the full value from the sheet, because a small per-tile rate cast to int
        // would collapse to 0.
        turnsPerTile = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "turnsPerTile", 3);


        // The three module-type percentages are integer casts read from keys ending in "%".
        percentajeWeapon = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Weapon %", 3);
        // The special ability percentage is read independently of the weapon and core values.
        percentajeSpecialAbility = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Special Ability %", 3);
        // Nothing here checks that weapon, special ability and core add up to 100.
        percentajeCore = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Core %", 3);



        // The second argument of each entry is the module level, from 1 to 3, and it is paired
        // with that level's weight from the sheet.
        weightModuleLevel = new List<WeightLevelModule>
        {
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 1 %", 3), 1),
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 2 %", 3), 2),
            new WeightLevelModule((int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "Level 3 %", 3), 3),
        };

        // The currency rewards for completion, enemy kills and optimal turns are each a truncated
        // int from the sheet.
        levelCompletedCurrencyReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelCompletedCurrencyReward", 3);
        // The per-kill currency reward is read separately from the completion reward.
        levelEnemyKilledCurrencyReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelEnemyKilledCurrencyReward", 3);
        // The optimal-turn reward is truncated like the other rewards.
        levelRewardPerOptimalTurn = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelRewardPerOptimalTurn", 3);

        // Experience rewards follow the same pattern as currency rewards, but without an
        // optimal-turn term.
        levelCompletedExperienceReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelCompletedExperienceReward", 3);
        // The per-kill experience reward uses its own sheet key.
        levelEnemyKilledExperienceReward = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "levelEnemyKilledExperienceReward", 3);

        // The module cap per combat is an integer from the sheet.
        maxNumberOfModulesPerCombat = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "maxNumberOfModulesPerCombat", 3);

        // The building values are the last lookups and use the same dictionary and act argument.
        buildingDestroyedMoney = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "buildingDestroyedMoney", 3);
        // This value is cast to int like the rest, so a fractional sheet entry is truncated.
        buildingDestroyedLessHealth = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "buildingDestroyedLessHealth", 3);
    }
}
