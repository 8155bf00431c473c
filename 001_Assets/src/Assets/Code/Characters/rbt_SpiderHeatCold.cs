/*
 * Defines the rbt_SpiderHeatCold enemy, whose class is SpiderHeatOrColdEntity. A
 * SpiderHeatAndColdWeaponEntity weapon, EnemyLogicSpiderHeatOrCold, SpiderOverheatEffects and
 * wheel sounds are all supplied to the EnemyEntity base at construction.
 */
using System;
using Modules.Enemies;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class SpiderHeatOrColdEntity : EnemyEntity
    {
        public const string ID = "rbt_SpiderHeatCold";
        public const string CHARACTER_NAME = "EN_SpiderHeatCold_name";
        public const string CHARACTER_DESCRIPTION = "EN_SpiderHeatCold_description";
        public const string OVERHEATED_DESCRIPTION = "En_Shield_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 3f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Each instance gets new logic and overheat-effect objects, while the weapon comes from
        /// its factory's New().
        /// </summary>
        public SpiderHeatOrColdEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, SpiderHeatAndColdWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicSpiderHeatOrCold(), true, new SpiderOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static SpiderHeatOrColdEntity New() => new SpiderHeatOrColdEntity();

        /// <summary>
        /// Shared walk sound array; altering its element at runtime would affect every instance.
        /// </summary>
        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_wheels_walk_sound"
        };
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_wheels_walkstop_sound"
        };
    }
}
