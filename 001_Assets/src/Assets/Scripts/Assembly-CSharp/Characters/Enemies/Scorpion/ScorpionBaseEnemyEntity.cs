/*
 * Defines the basic scorpion enemy: a ScorpionBaseWeaponEntity, EnemyLogicScorpionBase as its AI,
 * scorpion overheat effects and looping wheel sounds. Health, heat, action points and ranges are
 * not set here but come from the enemy table row keyed by ID inside GenerateSpecs. EnemyEntity's
 * static factory maps "rbt_ScorpionBase" to New.
 */
using Characters;
using Characters.Enemies;

namespace Characters
{
    public class ScorpionBaseEnemyEntity : EnemyEntity
    {
		#region Constants
			public const string ID = "rbt_ScorpionBase";
			public const string CHARACTER_NAME = "EN_ScorpionBase_name";
			public const string CHARACTER_DESCRIPTION = "EN_ScorpionBase_description";
			public const string OVERHEATED_DESCRIPTION = "En_FireTiles_overheatDescription";
			public const float CHARACTER_MOVEMENT_VELOCITY = 5F;
			public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
			public const bool CAN_I_MOVE_THROUGH_TILES = false;
			
			
			public static readonly string[] soundMovementStrings = new string[] {
			   "mch_wheels_walk_sound",
			};
			
			public static readonly string[] stopMovementSoundStrings = new string[] {
			   "mch_wheels_walkstop_sound",
			};

		#endregion

		#region Constructor

		/// <summary>
		/// Arguments are passed positionally to the EnemyEntity constructor; a change to that
		/// constructor's parameter order has to be mirrored here.
		/// </summary>
		public ScorpionBaseEnemyEntity() :
			base(GenerateSpecs(
							ID,
							CHARACTER_NAME,
							CHARACTER_DESCRIPTION,
							CHARACTER_MOVEMENT_VELOCITY,
							true), //UsesLoopSoundsMovement
				OVERHEATED_DESCRIPTION,
				Modules.Enemies.ScorpionBaseWeaponEntity.New(),
				CAN_I_MOVE_THROUGH_TILES,
				new EnemyLogicScorpionBase(),
				CAN_ATTACK_MULTIPLE_TIMES,
				new ScorpionOverheatEffects(),
				soundMovementStrings,
				stopMovementSoundStrings
 			   )
                {
                }
        
        public static ScorpionBaseEnemyEntity New()
        {
            return new ScorpionBaseEnemyEntity();
        }
		#endregion
    }
}
