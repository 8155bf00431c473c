/*
 * Defines the rbt_ChargeLaser enemy, whose class is ChargerLaserEnemyEntity. It pairs a laser
 * weapon with EnemyLogicChargerLine and charger overheat effects, and passes them with specs and
 * sounds to the EnemyEntity base.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class ChargerLaserEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_ChargeLaser";
        public const string CHARACTER_NAME = "EN_ChargeLaser_name";
        public const string CHARACTER_DESCRIPTION = "EN_ChargeLaser_description";
        public const string OVERHEATED_DESCRIPTION = "En_SpawnPods_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 2.5f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = false;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// ID and the other fields are const, so their values are copied into any assembly that
        /// references them; changing one means recompiling those callers.
        /// </summary>
        public ChargerLaserEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, CAN_I_MOVE_THROUGH_TILES), OVERHEATED_DESCRIPTION, ChargeLaserWeaponEntity.New(), CAN_ATTACK_MULTIPLE_TIMES, new EnemyLogicChargerLine(), false, new ChargerOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static ChargerLaserEnemyEntity New() => new ChargerLaserEnemyEntity();

        /// <summary>
        /// Four walk names, identical to the other charger enemies' lists but stored as a separate
        /// array.
        /// </summary>
        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_walk1_sound",
            "mch_walk2_sound",
            "mch_walk3_sound",
            "mch_walk4_sound"
        };
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_legs_walkstop_sound"
        };
    }
}
