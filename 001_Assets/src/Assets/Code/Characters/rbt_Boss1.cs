/*
 * Defines the rbt_Boss1 enemy by handing the EnemyEntity base its specs built from the constants
 * below, a cannon weapon, a dedicated logic object, overheat effects and two sound-name lists. The
 * class holds no behaviour of its own; it only selects these parts.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class Boss1Entity : EnemyEntity
    {
        public const string ID = "rbt_Boss1";
        public const string CHARACTER_NAME = "EN_Boss1_name";
        public const string CHARACTER_DESCRIPTION = "EN_Boss1_description";
        public const string OVERHEATED_DESCRIPTION = "En_Hunter_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 2.5f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Logic and overheat-effect objects are created anew for each instance, so two bosses
        /// never share them.
        /// </summary>
        public Boss1Entity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, CAN_I_MOVE_THROUGH_TILES), OVERHEATED_DESCRIPTION, Boss1CannonWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicBoss1(), true, new Boss1OverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static Boss1Entity New() => new Boss1Entity();

        /// <summary>
        /// Nine walk sound names, shared by every instance because the field is static.
        /// </summary>
        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_walk1_sound",
            "mch_walk2_sound",
            "mch_walk3_sound",
            "mch_walk4_sound",
            "mch_walk5_sound",
            "mch_walk6_sound",
            "mch_walk7_sound",
            "mch_walk8_sound",
            "mch_walk9_sound"
        };
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_legs_walkstop_sound"
        };
    }
}
