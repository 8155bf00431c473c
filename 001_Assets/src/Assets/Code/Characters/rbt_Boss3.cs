/*
 * Defines the rbt_Boss3 enemy, whose walk and stop lists each hold one flying sound name instead
 * of the leg sounds the other bosses use. The constructor passes a lunge weapon and its own logic
 * and overheat effects to the EnemyEntity base.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class Boss3Entity : EnemyEntity
    {
        public const string ID = "rbt_Boss3";
        public const string CHARACTER_NAME = "EN_Boss3_name";
        public const string CHARACTER_DESCRIPTION = "EN_Boss3_description";
        public const string OVERHEATED_DESCRIPTION = "En_Pharos_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 2.5f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Velocity is 2.5, as for the other bosses; the ID and text constants reach the base only
        /// through GenerateSpecs.
        /// </summary>
        public Boss3Entity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, Boss3LungeWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicBoss3(), true, new Boss3OverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static Boss3Entity New() => new Boss3Entity();

        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_flying_walk_sound"
        };
        /// <summary>
        /// One stop sound name, static and shared by all instances.
        /// </summary>
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_flying_walkstop_sound"
        };
    }
}
