/*
 * Defines the rbt_SpiderRoot enemy, the one spider here whose CAN_ATTACK_MULTIPLE_TIMES is false
 * and whose sixth base argument is false. It uses EnemyLogicSpiderTeleport as its logic, together
 * with a root weapon and SpiderOverheatEffects.
 */
using System;
using Modules.Enemies;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class SpiderRootEntity : EnemyEntity
    {
        public const string ID = "rbt_SpiderRoot";
        public const string CHARACTER_NAME = "EN_SpiderRoot_name";
        public const string CHARACTER_DESCRIPTION = "EN_SpiderRoot_description";
        public const string OVERHEATED_DESCRIPTION = "En_Shield_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 3f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = false;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Velocity 3 and the constant strings reach the base only through GenerateSpecs.
        /// </summary>
        public SpiderRootEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, SpiderRootWeaponEntity.New(), CAN_ATTACK_MULTIPLE_TIMES, new EnemyLogicSpiderTeleport(), false, new SpiderOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        /// <summary>
        /// Calls the parameterless constructor, giving a fresh instance on each call.
        /// </summary>
        public static SpiderRootEntity New() => new SpiderRootEntity();

        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_wheels_walk_sound"
        };
        /// <summary>
        /// A single wheel stop sound, shared by every instance.
        /// </summary>
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_wheels_walkstop_sound"
        };
    }
}
