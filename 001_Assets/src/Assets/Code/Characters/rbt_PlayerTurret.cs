/*
 * Defines the rbt_PlayerTurret unit as an EnemyEntity subclass with velocity 0, a player-turret
 * weapon, EnemyLogicPlayerTurret and NoOverheatEffects. Its constructor call matches the basic
 * enemy turret's, apart from those weapon, logic and text constants.
 */
using System;
using Modules.Enemies;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class PlayerTurretEntity : EnemyEntity
    {
        public const string ID = "rbt_PlayerTurret";
        public const string CHARACTER_NAME = "EN_PlayerTurret_name";
        public const string CHARACTER_DESCRIPTION = "EN_PlayerTurret_description";
        public const float CHARACTER_MOVEMENT_VELOCITY = 0f;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;

        /// <summary>
        /// Arguments are positional; keep their order in step with the EnemyEntity constructor when
        /// editing.
        /// </summary>
        public PlayerTurretEntity() : base(
            GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true),
            "",
            PlayerTurretWeaponEntity.New(),
            CAN_I_MOVE_THROUGH_TILES,
            new EnemyLogicPlayerTurret(),
            true,
            new NoOverheatEffects(),
            soundMovementStrings,
            stopMovementSoundStrings)
        { }

        public static PlayerTurretEntity New() => new PlayerTurretEntity();

        /// <summary>
        /// Wheel sounds shared across every instance of this class.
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
