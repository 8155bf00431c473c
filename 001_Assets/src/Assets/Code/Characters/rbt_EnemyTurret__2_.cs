/*
 * Defines the rbt_EnemyMorterTurret enemy, another unit with velocity 0, built from
 * EnemyMorterTurretWeaponEntity, EnemyLogicMorterTurret and NoOverheatEffects. Unlike the other
 * two turrets, it passes false rather than true as its sixth base argument, and its
 * CAN_ATTACK_MULTIPLE_TIMES constant is false.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class EnemyMorterTurretEntity : EnemyEntity
    {
        public const string ID = "rbt_EnemyMorterTurret";
        public const string CHARACTER_NAME = "EN_MorterTurret_name";
        public const string CHARACTER_DESCRIPTION = "EN_MorterTurret_description";
        public const float CHARACTER_MOVEMENT_VELOCITY = 0f;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = false;

        /// <summary>
        /// New() on the weapon class is called once for each turret built.
        /// </summary>
        public EnemyMorterTurretEntity() : base(
            GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true),
            "",
            EnemyMorterTurretWeaponEntity.New(),
            CAN_ATTACK_MULTIPLE_TIMES,
            new EnemyLogicMorterTurret(),
            false,
            new NoOverheatEffects(),
            soundMovementStrings,
            stopMovementSoundStrings)
        { }

        public static EnemyMorterTurretEntity New() => new EnemyMorterTurretEntity();

        /// <summary>
        /// Wheel sounds are given even though the velocity is 0.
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
