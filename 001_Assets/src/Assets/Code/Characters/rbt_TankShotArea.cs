/*
 * Defines the rbt_TankShotArea enemy at velocity 4, giving the EnemyEntity base a shot-area
 * weapon, EnemyLogicTankArea and TankOverheatEffects. The three tank enemies share overheat
 * description, effects type, velocity and sounds, and differ only in weapon, logic and text
 * constants.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class TankAreaEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_TankShotArea";
        public const string CHARACTER_NAME = "EN_TankShotArea_name";
        public const string CHARACTER_DESCRIPTION = "EN_TankShotArea_description";
        public const string OVERHEATED_DESCRIPTION = "En_IndividualDamage_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 4f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// All nine arguments are positional and evaluated left to right before the base
        /// constructor body runs.
        /// </summary>
        public TankAreaEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, TankShotAreaWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicTankArea(), true, new TankOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static TankAreaEnemyEntity New() => new TankAreaEnemyEntity();

        /// <summary>
        /// Wheel walk sound shared across instances.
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
