/*
 * Defines the rbt_JetKamikaze enemy: EnemyLogicJetKamikaze and a kamikaze weapon, on top of the
 * same velocity, overheat text, JetOverheatEffects and flying sounds as the other jets. All of
 * these are passed to EnemyEntity through the constructor.
 */
using Modules.Enemies;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Characters
{
    public class JetKamikazeEnemyEntity : EnemyEntity
    {
        public const string ID = "rbt_JetKamikaze";
        public const string CHARACTER_NAME = "EN_JetKamikaze_name";
        public const string CHARACTER_DESCRIPTION = "EN_JetKamikaze_description";
        public const string OVERHEATED_DESCRIPTION = "En_Root_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 4f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = false;
        public const bool CAN_I_MOVE_THROUGH_TILES = true;

        /// <summary>
        /// Each instance receives its own EnemyLogicJetKamikaze and JetOverheatEffects objects,
        /// while the weapon comes from its factory.
        /// </summary>
        public JetKamikazeEnemyEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true), OVERHEATED_DESCRIPTION, JetKamikazeWeaponEntity.New(), CAN_I_MOVE_THROUGH_TILES, new EnemyLogicJetKamikaze(), false, new JetOverheatEffects(), soundMovementStrings, stopMovementSoundStrings)
        { }

        public static JetKamikazeEnemyEntity New() => new JetKamikazeEnemyEntity();

        public static readonly string[] soundMovementStrings = new string[]
        {
            "mch_flying_walk_sound"
        };
        /// <summary>
        /// One stop sound name, the same flying one the other jets use.
        /// </summary>
        public static readonly string[] stopMovementSoundStrings = new string[]
        {
            "mch_flying_walkstop_sound"
        };
    }
}
