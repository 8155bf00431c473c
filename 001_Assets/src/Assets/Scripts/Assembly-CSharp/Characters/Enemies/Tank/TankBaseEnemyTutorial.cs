/*
 * Defines the tank enemy used in the tutorial, registered in EnemyEntity's factory as
 * "rbt_TankTutorial". It reuses the regular tank's name and description keys, tank AI
 * (EnemyLogicTankBase) and tank overheat effects, but fires a TankTutorialWeaponEntity. Its stats
 * come from the enemy table row for its own ID, so it can be tuned apart from the regular tank.
 */
namespace Characters
{
    public class TankBaseEnemyTutorial : EnemyEntity
    {
        #region Constants
        public const string ID = "rbt_TankTutorial";
        public const string CHARACTER_NAME = "EN_TankShotBase_name";
        public const string CHARACTER_DESCRIPTION = "EN_TankShotBase_description";
        /// <summary>
        /// Overheat text differs from the scorpions', which use the fire tiles description.
        /// </summary>
        public const string OVERHEATED_DESCRIPTION = "En_IndividualDamage_overheatDescription";
        public const float CHARACTER_MOVEMENT_VELOCITY = 4f;
        public const bool CAN_ATTACK_MULTIPLE_TIMES = true;
        public const bool CAN_I_MOVE_THROUGH_TILES = false;
        public static readonly string[] soundMovementStrings = new string[] {
            "mch_wheels_walk_sound"
        };
        public static readonly string[] stopMovementSoundStrings = new string[] {
            "mch_wheels_walkstop_sound"
        };
        #endregion

        #region Constructor
        /// <summary>
        /// Movement velocity 4 is lower than the scorpions' 5. The true argument enables looping
        /// movement sounds.
        /// </summary>
        public TankBaseEnemyTutorial() :
            base(
                GenerateSpecs(ID,
                            CHARACTER_NAME,
                            CHARACTER_DESCRIPTION,
                            CHARACTER_MOVEMENT_VELOCITY,
                            true), 
                OVERHEATED_DESCRIPTION,
                Modules.Enemies.TankTutorialWeaponEntity.New(),
                CAN_I_MOVE_THROUGH_TILES,
                new EnemyLogicTankBase(),
                CAN_ATTACK_MULTIPLE_TIMES,
                new TankOverheatEffects(),
                soundMovementStrings,
                stopMovementSoundStrings
                )
        {
        }
                      
        public static TankBaseEnemyTutorial New()
        {
            return new TankBaseEnemyTutorial();
        }

        #endregion
    }
}
