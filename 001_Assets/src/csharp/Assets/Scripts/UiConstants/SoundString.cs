/*
 * Central table of sound name strings grouped by use: UI, map, menus, store, weapon and special
 * modules, mecha movement, enemy attacks, impacts and pilot perks. Several constants share one
 * value, so swapping that clip changes every event that uses it. The static lists collect numbered
 * variants so callers can choose one by index. Values keep their exact casing and spaces.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SoundString
{
    /// <summary>
    /// Has the same value as UI_DEPLOY_SOUND below, so starting the game and deploying use one
    /// clip.
    /// </summary>
    public const string START_GAME_SOUND= "UI_Deploy_sound";

    public const string AMBIENT_SPACE_SOUND1= "ambient_Space_sound1";

    public const string COMBAT_REWARD_MONEY_SOUND= "CombatRewardMoney_sound";
    public const string COMBAT_REWARD_PILOTS_ENEMIES_APPEAR_SOUND = "CombatRewardPilotsEnemiesAppear_sound";

    /// <summary>
    /// Mech event sounds use the mch_ prefix; the enemy versions of the death explosion and
    /// overheat sounds sit near the end under rbt_.
    /// </summary>
    public const string MCH_DEATH_EXPLOSION_SOUND = "mch_DeathExplosion_sound";
    public const string MCH_COOLING_SOUND = "mch_Cooling_sound";
    public const string MCH_ROOT_SOUND = "mch_Root_sound";
    public const string NO_MORE_AP_SOUND= "NoMoreAp_sound";
    public const string OVER_HEAT_REACHED_SOUND = "OverheatReached_sound";
    public const string TURN_CHANGE_SOUND = "TurnChange_sound";

    /// <summary>
    /// Added and removed actions use separate clips, so changing one does not affect the other.
    /// </summary>
    public const string UI_ACTION_ADDED_SOUND = "UI_ActionAdded_sound";
    public const string UI_ACTION_REMOVED_SOUND= "UI_ActionRemoved_sound";
    public const string UI_MODULE_CHANGE_IN_COMBAT_SOUND= "UI_ModuleChange_sound";
    public const string UI_SELECTED_UNIT_SOUND = "UI_SelectedUnit_sound";

    public const string UI_TILE_CLICK_SOUND="UI_TileHover_sound";

    /// <summary>
    /// Boss victory has short and long variants; these two and BOSS_ROAR lack the _sound suffix
    /// used by most values.
    /// </summary>
    public const string VICTORY_SOUND = "Victory_sound";
    public const string VICTORY_SOUND_BOSS = "msc_BossDefeated";
    public const string VICTORY_SOUND_BOSS_LONG = "msc_BossDefeatedLong";
    public const string BOSS_ROAR = "BossRoar";
    public const string DEFEAT_SOUND = "Defeat_sound";
    //////MAPA
    public const string BUILDING_DESTROYED_SOUND = "Building_destroyed_sound";
    /// <summary>
    /// Generator destruction has its own clip, separate from the building one.
    /// </summary>
    public const string GENERATOR_DESTROYED_SOUND = "Generator_destroyed_sound";

    /////Menu
    public const string UI_BACK_SOUND = "UI_Back_sound";
    /// <summary>
    /// Generic menu feedback; back, click, error, hover and the panel sounds each have distinct
    /// values.
    /// </summary>
    public const string UI_CLICK_SOUND = "UI_Click_sound";
    public const string UI_ERROR_SOUND = "UI_Error_sound";
    public const string UI_HOVER_SOUND = "UI_Hover_sound";
    public const string UI_PANEL_APPEAR_SOUND = "UI_PanelAppear_sound";
    public const string UI_PANEL_DISAPPEAR_SOUND = "UI_PanelDisappear_sound";
    /// <summary>
    /// Three sounds for the initial dialog: the call, the portrait appearing and text typing.
    /// </summary>
    public const string INITIAL_DIALOG_CALL_SOUND = "InitialDialogCall_sound";
    public const string INITIAL_DIALOG_PORTRAIT_APPEAR_SOUND = "InitialDialogPortraitAppear_sound";
    public const string INITIAL_DIALOG_TEXT_TYPING_SOUND = "InitialDialogTextTyping_sound";

    public const string HANGAR_DOOR_CLOSE_SOUND="HangarDoorClose_sound";
    public const string HANGAR_DOOR_OPEN_SOUND = "HangarDoorOpen_sound";
    public const string UI_CHANGE_TAB_SOUND="UI_ChangeTab_sound";
    /// <summary>
    /// Repeats START_GAME_SOUND's value; both resolve to the same clip.
    /// </summary>
    public const string UI_DEPLOY_SOUND = "UI_Deploy_sound";
    /// <summary>
    /// Equipment screen sounds, one per kind of item (mech, pack, pilot, module), plus randomizing
    /// a mech.
    /// </summary>
    public const string UI_EQUIP_MECH_SOUND= "UI_EquipMech_sound";
    public const string UI_EQUIP_PACK_SOUND = "UI_EquipPack_sound";
    public const string UI_EQUIP_PILOT_SOUND = "UI_EquipPilot_sound";
    public const string UI_RANDOMIZE_MECH_SOUND = "UI_RandomizeMech_sound";
    public const string UI_EQUIP_MODULE_SOUND = "UI_EquipModule_sound";


    /// <summary>
    /// Event outcome sounds, split into negative and positive effects.
    /// </summary>
    public const string EVENT_NEGATIVE_EFFECT_SOUND = "EventNegativeEffect_sound";
    public const string EVENT_POSITIVE_EFFECT_SOUND = "EventPositiveEffect_sound";

    //STORE
    public const string STORE_BUY_SOUND = "StoreBuy_sound";
    public const string STORE_HEAL_SOUND = "StoreHeal_sound";

    //EXIT
    public const string LAND_BUTTON_SOUND= "LandButton_sound";


    //NODEPLANET
    public const string NODE_PLANET_CLICK_SOUND = "NodePlanetClick_sound";
    /// <summary>
    /// Node planet click and hover form a pair like the generic UI_CLICK_SOUND and UI_HOVER_SOUND.
    /// </summary>
    public const string NODE_PLANET_HOVER_SOUND = "NodePlanetHover_sound";

    //Proyectiles
    public const string ATOMIC_CANNON_SOUND = "modWP_AtomicCannon_sound";
    /// <summary>
    /// Weapon module sounds share the modWP_ prefix; values are used as written, for example
    /// modWP_DoubleCanon_sound with one n.
    /// </summary>
    public const string ATOMIC_HEAVY_SOUND = "modWP_AtomicHeavy_sound";
    public const string ATOMIC_REPEATER_SOUND = "modWP_AtomicRepeater_sound";
    public const string DOUBLE_CANNON_SOUND = "modWP_DoubleCanon_sound";
    public const string FLAMETHROWER_SOUND = "modWP_Flamethrower_sound";
    public const string GRENADE_LAUNCHER_SOUND = "modWP_GrenadeLauncher_sound";
    public const string MACHINEGUN1_SOUND = "modWP_MachineGun1_sound";
    public const string MISSILE_LAUNCHER_SOUND = "modWP_MissileLauncher_sound";
    public const string PROTON_GUN_SOUND = "modWP_ProtonGun_sound";
    public const string RAIL_GUN_SOUND = "modWP_RailGun_sound";
    public const string RIFLE1_SOUND = "modWP_Rifle_sound";
    public const string SHOTGUN_SOUND = "modWP_Shotgun_sound";
    /// <summary>
    /// The shotgun has separate shot and pump sounds.
    /// </summary>
    public const string SHOTGUN_PUMP_SOUND = "modWP_Shotgun_Pump_sound";
    public const string SWORD_SOUND = "modWP_Sword_sound";
    public const string SNIPER_SOUND = "modWP_Sniper_sound";
    public const string TARGET_RIFLE_SOUND = "modWP_TargetRifle_sound";
    /// <summary>
    /// Reuses ATOMIC_HEAVY_SOUND's value, so the X4 laser cannon plays the atomic heavy clip.
    /// </summary>
    public const string X4_LASER_CANNON_SOUND = "modWP_AtomicHeavy_sound";

    //Tecnica
    public const string BALLISTIC_SHIELD_SOUND = "modSP_BallicticShield_sound";
    /// <summary>
    /// Special module sounds share the modSP_ prefix; several values contain spaces (Emergency
    /// Drone, Ice Piercer, Space Warper) that are part of the name.
    /// </summary>
    public const string PUNCH_SOUND = "modSP_CineticPunch_sound";
    public const string EMERGENCY_DRON_SOUND = "modSP_Emergency Drone_sound";
    public const string MOLOTOV_SOUND = "modSP_FireMonger_sound";
    public const string HEAT_ABSORBER_SOUND = "modSP_HeatAbsorber_sound";
    public const string ICE_PIERCER_SOUND = "modSP_Ice Piercer_sound";
    public const string JUMP_SOUND = "modSP_Propulsion_Gauntlet_Fall_sound";
    public const string REMOTE_TURRET__SOUND = "modSP_RemoteTurret_sound";
    public const string DASH_SOUND = "modSP_Space Warper_sound";
    /// <summary>
    /// The value keeps the spelling SteelAtractor, which ENEMY_ATTACK_SCORPION_ROOT also uses.
    /// </summary>
    public const string STEEL_ATTRACTOR_SOUND = "modSP_SteelAtractor_sound";


    //Mecha
    public const string WALK_MECHA_SOUND1 = "mch_walk1_sound";
    /// <summary>
    /// Nine numbered walk variants; unlike the fall and impact sounds, they are not gathered into a
    /// list.
    /// </summary>
    public const string WALK_MECHA_SOUND2 = "mch_walk2_sound";
    public const string WALK_MECHA_SOUND3 = "mch_walk3_sound";

    public const string WALK_MECHA_SOUND4 = "mch_walk4_sound";
    public const string WALK_MECHA_SOUND5 = "mch_walk5_sound";
    public const string WALK_MECHA_SOUND6 = "mch_walk6_sound";

    public const string WALK_MECHA_SOUND7 = "mch_walk7_sound";
    public const string WALK_MECHA_SOUND8 = "mch_walk8_sound";
    public const string WALK_MECHA_SOUND9 = "mch_walk9_sound";

    /// <summary>
    /// Light mecha walk names reuse the first four regular walk values, so they play the same clips
    /// as WALK_MECHA_SOUND1 to 4.
    /// </summary>
    public const string WALK_LIGHT_MECHA_SOUND1 = "mch_walk1_sound";
    public const string WALK_LIGHT_MECHA_SOUND2 = "mch_walk2_sound";
    public const string WALK_LIGHT_MECHA_SOUND3 = "mch_walk3_sound";
    public const string WALK_LIGHT_MECHA_SOUND4 = "mch_walk4_sound";

    /// <summary>
    /// Three fall variants, collected in FALL_LIST_SOUNDS below.
    /// </summary>
    public const string FALL_MECHA_SOUND1 = "mch_fall1_sound";
    public const string FALL_MECHA_SOUND2 = "mch_fall2_sound";
    public const string FALL_MECHA_SOUND3 = "mch_fall3_sound";

    /// <summary>
    /// These lists are static but not readonly, so any code can change their contents or replace
    /// them at run time; here the valid indexes are 0 to 2.
    /// </summary>
    public static List<string> FALL_LIST_SOUNDS = new List<string>
    {
        FALL_MECHA_SOUND1,
        FALL_MECHA_SOUND2,
        FALL_MECHA_SOUND3
    };

    //movimiento
    public const string WALK_WITH_WHEELS_SOUND= "mch_wheels_walk_sound";
    /// <summary>
    /// Movement sounds by locomotion type: only wheels and flying have walk constants here, while
    /// stop sounds exist for wheels, flying and legs.
    /// </summary>
    public const string WALK_FLYING_SOUND= "mch_flying_walk_sound";

    public const string STOP_MOVINGWHEEL_SOUND = "mch_wheels_walkstop_sound";
    public const string STOP_MOVINGFLY_SOUND = "mch_flying_walkstop_sound";
    public const string STOP_MOVINGLEGS_SOUND = "mch_legs_walkstop_sound";

    //Ataques Enemigo
    public const string ENEMY_ATTACK_SCORPION_NORMAL = "modSP_CineticPunch_sound";
    /// <summary>
    /// Enemy attacks mostly reuse player module clips: the scorpion's normal and wide attacks use
    /// the cinetic punch, and its root attack uses the steel attractor.
    /// </summary>
    public const string ENEMY_ATTACK_SCORPION_ROOT = "modSP_SteelAtractor_sound";
    public const string ENEMY_ATTACK_SCORPION_WIDE = "modSP_CineticPunch_sound";

    /// <summary>
    /// The tank's normal and area attacks share the missile launcher clip; push has its own
    /// modWP_TankPush_sound.
    /// </summary>
    public const string ENEMY_ATTACK_TANK_NORMAL = "modWP_MissileLauncher_sound";
    public const string ENEMY_ATTACK_TANK_AREA = "modWP_MissileLauncher_sound";
    public const string ENEMY_ATTACK_TANK_PUSH = "modWP_TankPush_sound";

    /// <summary>
    /// Charger attacks use rbt_ clips, two of whose values contain spaces; its flamethrower reuses
    /// the player flamethrower clip.
    /// </summary>
    public const string ENEMY_ATTACK_CHARGER_CHARGE = "rbt_charge_attack_sound";
    public const string ENEMY_ATTACK_CHARGER_LINE = "rbt_Beam Laser_attack_sound";
    public const string ENEMY_ATTACK_CHARGER_AREA = "rbt_charger area_attack_sound";

    public const string ENEMY_ATTACK_CHARGER_FLAMETHROWER = "modWP_Flamethrower_sound";

    /// <summary>
    /// Both jet attacks play the grenade launcher clip.
    /// </summary>
    public const string ENEMY_ATTACK_JET_DASH = "modWP_GrenadeLauncher_sound";
    public const string ENEMY_ATTACK_JET_BOMBER = "modWP_GrenadeLauncher_sound";

    /// <summary>
    /// The spider's healer and teleport reuse the emergency drone and space warper clips; heat-cold
    /// uses rbt_cannon_attack_sound.
    /// </summary>
    public const string ENEMY_ATTACK_SPIDER_HEALER = "modSP_Emergency Drone_sound";
    public const string ENEMY_ATTACK_SPIDER_HEATCOLD = "rbt_cannon_attack_sound";
    public const string ENEMY_ATTACK_SPIDER_TELEPORT = "modSP_Space Warper_sound";



    //Impactos
    public const string IMPACT_ICE_SOUND1 = "impact_ice_sound1";
    /// <summary>
    /// Single-variant impacts with no list.
    /// </summary>
    public const string IMPACT_SNIPER_SOUND1 = "impact_sniper_sound1";

    /// <summary>
    /// Four explosion variants, gathered in IMPACT_EXPLOSION_LIST_SOUNDS.
    /// </summary>
    public const string IMPACT_EXPLOSION_SOUND1 = "impact_explosion_sound1";
    public const string IMPACT_EXPLOSION_SOUND2 = "impact_explosion_sound2";
    public const string IMPACT_EXPLOSION_SOUND3 = "impact_explosion_sound3";
    public const string IMPACT_EXPLOSION_SOUND4 = "impact_explosion_sound4";

    /// <summary>
    /// The lists hold their constants in numeric order, so index 0 is variant 1; this one takes
    /// indexes 0 to 3.
    /// </summary>
    public static List<string> IMPACT_EXPLOSION_LIST_SOUNDS = new List<string>
    {
        IMPACT_EXPLOSION_SOUND1,
        IMPACT_EXPLOSION_SOUND2,
        IMPACT_EXPLOSION_SOUND3,
        IMPACT_EXPLOSION_SOUND4
    };

    public const string IMPACT_BULLET_SOUND1 = "impact_bullet_sound1";
    public const string IMPACT_BULLET_SOUND2 = "impact_bullet_sound2";
    public const string IMPACT_BULLET_SOUND3 = "impact_bullet_sound3";
    public const string IMPACT_BULLET_SOUND4 = "impact_bullet_sound4";
    public const string IMPACT_BULLET_SOUND5 = "impact_bullet_sound5";
    public const string IMPACT_BULLET_SOUND6 = "impact_bullet_sound6";
    public const string IMPACT_BULLET_SOUND7 = "impact_bullet_sound7";

    /// <summary>
    /// Seven entries: index 6 gives impact_bullet_sound7, and index 7 is out of range.
    /// </summary>
    public static List<string> IMPACT_BULLET_LIST_SOUNDS = new List<string>
    {
        IMPACT_BULLET_SOUND1,
        IMPACT_BULLET_SOUND2,
        IMPACT_BULLET_SOUND3,
        IMPACT_BULLET_SOUND4,
        IMPACT_BULLET_SOUND5,
        IMPACT_BULLET_SOUND6,
        IMPACT_BULLET_SOUND7
    };

    public const string IMPACT_ATOMIC_SOUND1 = "impact_atomic_sound1";
    public const string IMPACT_ATOMIC_SOUND2 = "impact_atomic_sound2";
    public const string IMPACT_ATOMIC_SOUND3 = "impact_atomic_sound3";
    public const string IMPACT_ATOMIC_SOUND4 = "impact_atomic_sound4";
    public const string IMPACT_ATOMIC_SOUND5 = "impact_atomic_sound5";
    public const string IMPACT_ATOMIC_SOUND6 = "impact_atomic_sound6";
    public const string IMPACT_ATOMIC_SOUND7 = "impact_atomic_sound7";
    public const string IMPACT_ATOMIC_SOUND8 = "impact_atomic_sound8";
    public const string IMPACT_ATOMIC_SOUND9 = "impact_atomic_sound9";


    /// <summary>
    /// Nine atomic impact variants, indexes 0 to 8.
    /// </summary>
    public static List<string> IMPACT_ATOMIC_LIST_SOUNDS = new List<string>
    {
        IMPACT_ATOMIC_SOUND1,
        IMPACT_ATOMIC_SOUND2,
        IMPACT_ATOMIC_SOUND3,
        IMPACT_ATOMIC_SOUND4,
        IMPACT_ATOMIC_SOUND5,
        IMPACT_ATOMIC_SOUND6,
        IMPACT_ATOMIC_SOUND7,
        IMPACT_ATOMIC_SOUND8,
        IMPACT_ATOMIC_SOUND9

    };

    public const string IMPACT_FIRE_SOUND1 = "impact_fire_sound1";
    public const string IMPACT_FIRE_SOUND2 = "impact_fire_sound2";
    public const string IMPACT_FIRE_SOUND3 = "impact_fire_sound3";
    public const string IMPACT_FIRE_SOUND4 = "impact_fire_sound4";
    public const string IMPACT_FIRE_SOUND5 = "impact_fire_sound5";
    public const string IMPACT_FIRE_SOUND6 = "impact_fire_sound6";


    /// <summary>
    /// Six fire variants, indexes 0 to 5.
    /// </summary>
    public static List<string> IMPACT_FIRE_LIST_SOUNDS = new List<string>
    {
        IMPACT_FIRE_SOUND1,
        IMPACT_FIRE_SOUND2,
        IMPACT_FIRE_SOUND3,
        IMPACT_FIRE_SOUND4,
        IMPACT_FIRE_SOUND5,
        IMPACT_FIRE_SOUND6
    };

    /// <summary>
    /// Heal sounds follow the same pattern of numbered constants plus a list, with indexes 0 to 2.
    /// </summary>
    public const string HEAL_SOUND1 = "heal_sound1";
    public const string HEAL_SOUND2 = "heal_sound2";
    public const string HEAL_SOUND3 = "heal_sound3";
    public static List<string> HEAL_LIST_SOUNDS = new List<string>
    {
        HEAL_SOUND1,
        HEAL_SOUND2,
        HEAL_SOUND3
    };

    public const string IMPACT_LASER_SOUND1 = "impact_laser_sound1";
    public const string IMPACT_LASER_SOUND2 = "impact_laser_sound2";
    public const string IMPACT_LASER_SOUND3 = "impact_laser_sound3";
    public const string IMPACT_LASER_SOUND4 = "impact_laser_sound4";
    public const string IMPACT_LASER_SOUND5 = "impact_laser_sound5";
    public const string IMPACT_LASER_SOUND6 = "impact_laser_sound6";
    /// <summary>
    /// Six laser variants, indexes 0 to 5.
    /// </summary>
    public static List<string> IMPACT_LASER_LIST_SOUNDS = new List<string>
    {
        IMPACT_LASER_SOUND1, 
        IMPACT_LASER_SOUND2,
        IMPACT_LASER_SOUND3,
        IMPACT_LASER_SOUND4,
        IMPACT_LASER_SOUND5,
        IMPACT_LASER_SOUND6
    };

    public const string IMPACT_DEATH_SOUND1 = "impact_death_sound1";
    public const string IMPACT_DEATH_SOUND2 = "impact_death_sound2";
    public const string IMPACT_DEATH_SOUND3 = "impact_death_sound3";
    public const string IMPACT_DEATH_SOUND4 = "impact_death_sound4";
    public const string IMPACT_DEATH_SOUND5 = "impact_death_sound5";
    public const string IMPACT_DEATH_SOUND6 = "impact_death_sound6";
    /// <summary>
    /// Six death impact variants, indexes 0 to 5.
    /// </summary>
    public static List<string> IMPACT_DEATH_LIST_SOUNDS = new List<string>
    {
        IMPACT_DEATH_SOUND1,
        IMPACT_DEATH_SOUND2,
        IMPACT_DEATH_SOUND3,
        IMPACT_DEATH_SOUND4,
        IMPACT_DEATH_SOUND5,
        IMPACT_DEATH_SOUND6
    };

    // Pilots SPECIALS
    public const string AVERNUS_PERK_LAY_FIRE1 = "avernus_perk_lay_fire1";
    /// <summary>
    /// Pilot perk sounds for laying fire, three variants gathered in the list below.
    /// </summary>
    public const string AVERNUS_PERK_LAY_FIRE2 = "avernus_perk_lay_fire2";
    public const string AVERNUS_PERK_LAY_FIRE3 = "avernus_perk_lay_fire3";
    public static List<string> AVERNUS_PERK_LAY_FIRE_LIST_SOUNDS = new List<string>
    {
        AVERNUS_PERK_LAY_FIRE1,
        AVERNUS_PERK_LAY_FIRE2,
        AVERNUS_PERK_LAY_FIRE3
    };

    /// <summary>
    /// Laying ice follows the same pattern: three constants and a list.
    /// </summary>
    public const string FIMBULWINTER_PERK_LAY_ICE1 = "fimbulwinter_perk_lay_ice1";
    public const string FIMBULWINTER_PERK_LAY_ICE2 = "fimbulwinter_perk_lay_ice2";
    public const string FIMBULWINTER_PERK_LAY_ICE3 = "fimbulwinter_perk_lay_ice3";
    public static List<string> FIMBULWINTER_PERK_LAY_ICE_LIST_SOUNDS = new List<string>
    {
        FIMBULWINTER_PERK_LAY_ICE1,
        FIMBULWINTER_PERK_LAY_ICE2,
        FIMBULWINTER_PERK_LAY_ICE3
    };

    // Enemies
    public const string ENEMY_DEATH_EXPLOSION_SOUND = "rbt_death_explosion_sound";
    /// <summary>
    /// Enemy versions of the mech death explosion and overheat sounds, under the rbt_ prefix.
    /// </summary>
    public const string ENEMY_OVERHEAT_SOUND = "rbt_enemy_overheat_sound";

    /// <summary>
    /// The value combines the mch_ and rbt_ prefixes and contains a space.
    /// </summary>
    public const string HIT_METAL_SOUND = "mch_rbt_hit metal_sound";

}
