/*
 * Defines one enemy kind that is built with a ScorpionAttractWeaponEntity, EnemyLogicScorpionRoot
 * as its AI, scorpion overheat effects and wheel movement sounds. Its numeric stats are not set
 * here: GenerateSpecs looks them up under ID in the master controller's enemy table. EnemyEntity's
 * factory maps "rbt_ScorpionAttract" to New, so callers normally get instances through
 * EnemyEntity.NewInstance.
 */
namespace Characters
{
    public class ScorpionAttractEnemyEntity : EnemyEntity
    {
        #region Constants
        public const string ID = "rbt_ScorpionAttract";
        public const string CHARACTER_NAME = "EN_ScorpionAttract_name";
        public const string CHARACTER_DESCRIPTION = "EN_ScorpionAttract_description";
        public const string OVERHEATED_DESCRIPTION = "En_FireTiles_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 5F;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;
        /// <summary>
        /// The EnemyEntity constructor copies these arrays into new lists, so each instance gets
        /// its own list while the arrays stay shared.
        /// </summary>
        public static readonly string[] soundMovementStrings = new string[] {
            "mch_wheels_walk_sound",
        };
        
        public static readonly string[] stopMovementSoundStrings = new string[] {
            "mch_wheels_walkstop_sound",
        };

        #endregion

        #region Constructor

        /// <summary>
        /// The literal true is GenerateSpecs' usesLoopSoundsMovement argument, and
        /// CAN_I_MOVE_THROUGH_TILES keeps canMoveThroughObstacleTiles false.
        /// </summary>
        public ScorpionAttractEnemyEntity() :
            base(GenerateSpecs(
                            ID,
                            CHARACTER_NAME,
                            CHARACTER_DESCRIPTION,
                            CHARACTER_MOVEMENT_VELOCITY,
                            true), //UsesLoopSoundsMovement
                OVERHEATED_DESCRIPTION,
                Modules.Enemies.ScorpionAttractWeaponEntity.New(),
                CAN_I_MOVE_THROUGH_TILES,
                new EnemyLogicScorpionRoot(),
                CAN_ATTACK_MULTIPLE_TIMES,
                new ScorpionOverheatEffects(),
                soundMovementStrings,
                stopMovementSoundStrings
 			   )
        {
        }

        public static ScorpionAttractEnemyEntity New()
        {
            return new ScorpionAttractEnemyEntity();
        }
        #endregion
    }
}
