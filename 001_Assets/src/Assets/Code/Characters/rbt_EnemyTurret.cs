/*
 * Defines the rbt_EnemyBasicTurret enemy with movement velocity 0. Its constructor supplies a
 * basic turret weapon, EnemyLogicEnemyBasicTurret and NoOverheatEffects, together with specs and
 * wheel sound lists, to the EnemyEntity base.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class EnemyBasicTurretEntity : EnemyEntity
    {
        public const string ID = "rbt_EnemyBasicTurret";
        public const string CHARACTER_NAME = "EN_BasicTurret_name";
        public const string CHARACTER_DESCRIPTION = "EN_BasicTurret_description";
        public const float CHARACTER_MOVEMENT_VELOCITY = 0f;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;

        /// <summary>
        /// The arguments are listed one per line; their order must match the EnemyEntity
        /// constructor, since none are named.
        /// </summary>
        public EnemyBasicTurretEntity() : base(
            GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true),
            "",
            EnemyBasicTurretWeaponEntity.New(),
            CAN_I_MOVE_THROUGH_TILES,
            new EnemyLogicEnemyBasicTurret(),
            true,
            new NoOverheatEffects(),
            soundMovementStrings,
            stopMovementSoundStrings)
        { }

        public static EnemyBasicTurretEntity New() => new EnemyBasicTurretEntity();

        /// <summary>
        /// Wheel sounds are still supplied even though the velocity is 0.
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
