/*
 * Defines the rbt_TankShotBase enemy, passing specs, TankShotBaseWeaponEntity, EnemyLogicTankBase,
 * TankOverheatEffects and wheel sound lists to the EnemyEntity base.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class TankBaseEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_TankShotBase";
        public const string CHARACTER_NAME = "EN_TankShotBase_name";
        public const string CHARACTER_DESCRIPTION = "EN_TankShotBase_description";
        public const string OVERHEATED_DESCRIPTION = "En_IndividualDamage_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 4f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// A new EnemyLogicTankBase and TankOverheatEffects are made for each tank, so whatever
        /// state they hold stays with one instance.
        /// </summary>
        public TankBaseEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, TankShotBaseWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicTankBase(), true, new TankOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        /// <summary>
        /// Factory equivalent to the parameterless constructor; each call returns a new object.
        /// </summary>
        public static TankBaseEnemyEntity New() => new TankBaseEnemyEntity();

        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_wheels_walk_sound"
        };
        /// <summary>
        /// The stop sound array is static readonly: the reference is fixed, but its element is not.
        /// </summary>
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_wheels_walkstop_sound"
        };
    }
}
