/*
 * Defines the rbt_SpiderHeal enemy at velocity 3, combining a heal weapon, EnemyLogicSpiderHeal
 * and SpiderOverheatEffects with specs and wheel sounds in one base constructor call. The three
 * spider enemies share the overheat description and effects type, and differ in weapon and logic.
 */
using System;
using Modules.Enemies;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class SpiderHealEntity : EnemyEntity
    {
        public const string ID = "rbt_SpiderHeal";
        public const string CHARACTER_NAME = "EN_SpiderHeal_name";
        public const string CHARACTER_DESCRIPTION = "EN_SpiderHeal_description";
        public const string OVERHEATED_DESCRIPTION = "En_Shield_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 3f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Arguments run left to right: specs, description, weapon, then new logic and effects
        /// objects.
        /// </summary>
        public SpiderHealEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, SpiderHealWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicSpiderHeal(), true, new SpiderOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static SpiderHealEntity New() => new SpiderHealEntity();

        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_wheels_walk_sound"
        };
        /// <summary>
        /// The stop sound name that every wheeled enemy here uses.
        /// </summary>
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_wheels_walkstop_sound"
        };
    }
}
