/// <summary>
/// Tutorial objective identifiers as const strings, grouped by the ACT comments; each value ends in
/// _ID. Values are matched as exact text, so their spelling and casing must be kept exactly as
/// written.
/// </summary>
public static class TutorialObjectivesStrings
{
    // ACT 1
    public const string CAMERA_MOVEMENT = "cameraMovement_ID";
    /// <summary>
    /// Constant names are in UPPER_SNAKE_CASE while values are camelCase with _ID appended; for
    /// example, PLACE_MECHAS gives placeMechas_ID.
    /// </summary>
    public const string PLACE_MECHAS = "placeMechas_ID";
    public const string START_TO_PLAY = "startToPlay_ID";

    public const string MECHA_SELECTION = "mechaSelection_ID";
    public const string MECHA_RESELECTION = "mechaReselection_ID";
    public const string MECHA_MOVEMENT = "mechaMovement_ID";

    public const string SELECT_ATTACK = "selectAttack_ID";
    public const string MECHA_ATTACK = "mechaAttack_ID";
    public const string ACTION_POINTS = "actionPoints_ID";

    public const string EXECUTE_TURN = "executeTurn_ID";

    // ACT 2 
    public const string MECHA_ABILITY_SELECT = "mechaAbilitySelect_ID";
    public const string ABILITY_ATTACK_INFO = "abilityAttackInfo_ID";
    public const string KILL_ENEMY_IN_PREVIEW = "killEnemyInPreview_ID";
    public const string KILL_ENEMY = "killEnemy_ID";
    public const string JUMP_KILL_ENEMY = "jumpKillEnemy_ID";

    // ACT 3
    public const string LEVEL_OBJECTIVES = "levelObjectives_ID";
    public const string KILL_ALL_ENEMIES_IN_LEVEL = "killAllEnemiesInLevel_ID";
    public const string ALL_MECHS_ACTIONS = "allMechsActions_ID";

    /// <summary>
    /// entergarageInfo_ID has a lower-case g, unlike the capital G in the other garage values.
    /// </summary>
    public const string ENTER_GARAGE_INFO = "entergarageInfo_ID";
    public const string SELECT_GARAGE = "selectGarage_ID";
    public const string GARAGE_INFO = "garageInfo_ID";
    /// <summary>
    /// Garage values start with garage, except those of ENTER_GARAGE_INFO, SELECT_GARAGE and
    /// EXIT_GARAGE, which put the word later.
    /// </summary>
    public const string GARAGE_MAIN_WEAPON_SELECT = "garageMainWeaponSelect_ID";
    public const string GARAGE_NEW_WEAPON_SELECT = "garageNewWeaponSelect_ID";
    public const string GARAGE_MAIN_WEAPON_EQUIP = "garageMainWeaponEquip_ID";
    public const string EXIT_GARAGE = "exitGarage_ID";

    // ACT 4
    public const string SELECT_PLANET = "selectPlanet_ID";
    public const string ENTER_PLANET = "enterPlanet_ID";
    public const string NODES_EXPLANATION = "nodesExplanation_ID";

    // ACT 5
    public const string HEAT_EFFECTS_INFO = "heatEffectsInfo_ID";
    /// <summary>
    /// The value spells overheted, as do OVERHEAT_EFFECTS_TAUNT and ENEMY_OVERHEAT_EFFECTS_INFO, so
    /// anything matching these ids needs that exact spelling.
    /// </summary>
    public const string OVERHEAT_EFFECTS_INFO = "overhetedEffectInfo_ID";
    public const string OVERHEAT_EFFECTS_TAUNT = "overhetedEffectTaunt_ID";
    public const string ENEMY_HEAT_EFFECTS_INFO = "enemyHeatEffectsInfo_ID";
    public const string ENEMY_OVERHEAT_EFFECTS_INFO = "enemyOverhetedEffectInfo_ID";
    /// <summary>
    /// coolingActionInfo_ID follows the usual camelCase form; only the three overheat values use
    /// overheted.
    /// </summary>
    public const string COOLING_ACTION_INFO = "coolingActionInfo_ID";

    // ACT 6
    public const string TILE_EFFECTS_INFO = "tileEffectsinfo_ID";

    // ACT 7
    public const string TILE_BUILDINGS_INFO = "tileBuildingsinfo_ID";

    // ACT 8
    public const string ADD_MECHAS = "addMechas_ID"; 
}
