/*
 * Defines the rbt_JetDash enemy, which matches the bomber jet in velocity, overheat description
 * and overheat effects but uses a dash weapon and EnemyLogicJetBase as its logic.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class JetDashEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_JetDash";
        public const string CHARACTER_NAME = "EN_JetDash_name";
        public const string CHARACTER_DESCRIPTION = "EN_JetDash_description";
        public const string OVERHEATED_DESCRIPTION = "En_Root_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 4f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = false;
        public const bool CAN_I_MOVE_THROUGH_TILES = true;

        /// <summary>
        /// Specs are generated first, then the weapon, then the per-instance logic and overheat
        /// objects, in argument order.
        /// </summary>
        public JetDashEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, JetDashWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicJetBase(), false, new JetOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static JetDashEnemyEntity New() => new JetDashEnemyEntity();

        /// <summary>
        /// Flying walk sound shared by every instance; readonly guards the field but not its single
        /// element.
        /// </summary>
        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_flying_walk_sound"
        };
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_flying_walkstop_sound"
        };
    }
}
