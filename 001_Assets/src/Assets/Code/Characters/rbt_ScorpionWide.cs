/*
 * Defines the rbt_ScorpionWide enemy, the fastest here at velocity 5. It passes a wide weapon,
 * EnemyLogicScorpionWide and ScorpionOverheatEffects to the EnemyEntity base, alongside generated
 * specs and wheel sound lists.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class ScorpionWideEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_ScorpionWide";
        public const string CHARACTER_NAME = "EN_ScorpionWide_name";
        public const string CHARACTER_DESCRIPTION = "EN_ScorpionWide_description";
        public const string OVERHEATED_DESCRIPTION = "En_FireTiles_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 5f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;

        /// <summary>
        /// Logic and overheat-effect objects are built fresh for each instance; the velocity
        /// constant affects the result only through GenerateSpecs.
        /// </summary>
        public ScorpionWideEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, ScorpionWideWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicScorpionWide(), true, new ScorpionOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static ScorpionWideEnemyEntity New() => new ScorpionWideEnemyEntity();

        /// <summary>
        /// A single wheel walk sound, static and shared.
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
