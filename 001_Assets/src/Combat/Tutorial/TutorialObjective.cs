/*
 * Defines the base type for tutorial objectives and a string-ID factory table that builds each
 * concrete objective. An objective counts progress toward a fixed target and reports itself ended
 * once the target is reached. Save and load go through Serialize and Deserialize. Only the GUID,
 * ID, progress and shown flag are stored. On load the factory rebuilds the objective from its ID,
 * and the stored values are then written back over it. NewInstance uses the same table to create
 * fresh objectives by ID at runtime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    public abstract class TutorialObjective
    {
        /// <summary>
        /// Parameterless factory signature; each table entry points at a concrete objective type's
        /// static New method.
        /// </summary>
        private delegate TutorialObjective ConstructorMethod();

        /// <summary>
        /// Maps the string IDs used by callers and by save data to factories. Deserialize and
        /// NewInstance build objectives only through this table, so a type with no entry here
        /// cannot be created by ID or loaded from a save.
        /// </summary>
        private static Dictionary<string, ConstructorMethod> _factory;

        /// <summary>
        /// A static constructor runs once before the type is first used, so the table is filled
        /// before any Deserialize or NewInstance call. A duplicated key in the initializer would
        /// throw here and make the whole type unusable.
        /// </summary>
        static TutorialObjective()
        {
            _factory = new Dictionary<string, ConstructorMethod>
            {
                { "cameraMovement_ID", TutorialObjectiveCameraMovement.New },
                { "placeMechas_ID", TutorialObjectivePlaceMechas.New },
                { "startToPlay_ID", TutorialObjectiveStartToPlay.New },
                { "mechaSelection_ID", TutorialObjectiveMechaSelection.New },
                { "mechaMovement_ID", TutorialObjectiveMechaMovement.New },
                { "selectAttack_ID", TutorialObjectiveSelectAttack.New },
                { "mechaAttack_ID", TutorialObjectiveMechaAttack.New },
                { "actionPoints_ID", TutorialObjectiveActionPoints.New },
                { "executeTurn_ID", TutorialObjectiveExecuteTurn.New },
                { "mechaAbilitySelect_ID", TutorialObjectiveAbilitySelect.New },
                { "killEnemyInPreview_ID", TutorialObjectiveKillEnemyInPreview.New },
                { "killEnemy_ID", TutorialObjectiveKillEnemy.New },
                { "levelObjectives_ID", TutorialObjectiveLevelObjectives.New },
                { "killAllEnemiesInLevel_ID", TutorialObjectiveKillAllEnemiesInLevel.New },
                { "allMechsActions_ID", TutorialObjectiveAllMechsActions.New },
                { "entergarageInfo_ID", TutorialObjectiveStarMapInfo.New },
                { "selectGarage_ID", TutorialObjectiveSelectGarage.New },
                { "selectPlanet_ID", TutorialObjectiveSelectPlanet.New },
                { "enterPlanet_ID", TutorialObjectiveEnterPlanet.New },
                { "nodesExplanation_ID", TutorialObjectiveNodesExplanation.New },
                { "addMechas_ID", TutorialObjectiveAddMechas.New },
                { "garageInfo_ID", TutorialObjectiveGarageInfo.New },
                { "garageMainWeaponSelect_ID", TutorialObjectiveGarageMainWeaponSelect.New },
                { "garageNewWeaponSelect_ID", TutorialObjectiveGarageNewWeaponSelect.New },
                { "garageMainWeaponEquip_ID", TutorialObjectiveGarageMainWeaponEquip.New },
                { "exitGarage_ID", TutorialObjectiveExitGarage.New },
                { "abilityAttackInfo_ID", TutorialObjectiveAbilityAttackInfo.New },
                { "tileEffectsinfo_ID", TutorialObjectiveTileEffectsInfo.New },
                { "coolingActionInfo_ID", TutorialObjectiveCoolingActionInfo.New },
                { "heatEffectsInfo_ID", TutorialObjectiveHeatEffectsInfo.New },
                { "overhetedEffectInfo_ID", TutorialObjectiveOverheatEffectsInfo.New },
                { "overhetedEffectTaunt_ID", TutorialObjectiveOverheatEffectsTaunt.New },
                { "enemyHeatEffectsInfo_ID", TutorialObjectiveEnemyHeatEffectsInfo.New },
                { "enemyOverhetedEffectInfo_ID", TutorialObjectiveEnemyOverheatEffectsInfo.New },
                { "jumpKillEnemy_ID", TutorialObjectiveJumpAndKillEnemiesInLevel.New },
                { "mechaReselection_ID", TutorialObjectiveMechaReselection.New },
            };
        }


        #region Variables
        
        /// <summary>
        /// Identifies this one instance. ID is shared by every instance of the same objective type
        /// (act 0 holds two select-attack objectives, for example). Save data therefore links the
        /// active objective and the queue back to a single instance by this GUID.
        /// </summary>
        private Guid _guid;
        public readonly string ID;
        public readonly string tutorialObjectiveDescription;
        /// <summary>
        /// Not clamped. Values above maxChallengeCount are kept as they are.
        /// </summary>
        public int currentChallengeProgress;
        public readonly int maxChallengeCount;
        public readonly PanelPosition panelPosition;
        /// <summary>
        /// Null means the objective has no world-space arrow. TutorialManager reads this through
        /// ArrowInWorldPosition only when no UI anchor is registered for the ID.
        /// </summary>
        protected Vector3? arrowPosition;
        /// <summary>
        /// Set to true by TutorialManager when the objective is activated, and saved with the
        /// objective.
        /// </summary>
        public bool hasBeenShown;
        
        #endregion


        #region Properties

        public System.Guid ObjectiveGuid => _guid;

        /// <summary>
        /// Defaults to null, so anything that reads it must handle a null list for objectives that
        /// don't override it.
        /// </summary>
        public virtual List<TutorialControlItemEntity> TutorialControlItemEntities => null;

        #endregion


        #region Constructors

        /// <summary>
        /// Each construction gets a new random GUID. Deserialize replaces it afterwards with the
        /// saved one.
        /// </summary>
        protected TutorialObjective(string _ID, string _challengeDecription, int _maxChallengeCount, PanelPosition _panelPosition)
        {
            _guid                   = System.Guid.NewGuid();
            ID                      = _ID;
            tutorialObjectiveDescription  = _challengeDecription;
            maxChallengeCount       = _maxChallengeCount;
            panelPosition           = _panelPosition;
        }

        #endregion
        
        
        #region Methods

        /// <summary>
        /// Adds without any bound. With max 3, progress 2 and quantity 5, progress becomes 7 and
        /// HasEnded is still true. A negative quantity lowers progress.
        /// </summary>
        public void ProgressInObjective(int quantity)
        {
            currentChallengeProgress += quantity;
        }
        
        public void SetObjectiveProgress(int newProgress)
        {
            currentChallengeProgress = newProgress;
        }

        /// <summary>
        /// Ends at or past the target. With max 3: progress 2 gives false, and 3 or 4 gives true. A
        /// target of 0 or less counts as ended from the start.
        /// </summary>
        public bool HasEnded()
        {
            if (currentChallengeProgress >= maxChallengeCount)
                return true;
            else
                return false;
        }
        
        #endregion


        public Vector3? ArrowInWorldPosition => arrowPosition;

        /// <summary>
        /// Description, target count, panel position and arrow position are not written. They come
        /// back from the factory entry for the ID when the objective is loaded.
        /// </summary>
        public Backend.SaveGameStruct_TutorialObjective Serialize()
        {
            return new Backend.SaveGameStruct_TutorialObjective
            {
                Guid = _guid.ToString(),
                Id = ID,
                HasBeenShown = hasBeenShown,
                CurrentChallengeProgress = currentChallengeProgress,
            };
        }

        /// <summary>
        /// Builds a fresh objective from the saved ID and then restores the saved GUID, progress
        /// and shown flag. An ID missing from the table throws KeyNotFoundException, and a
        /// malformed GUID string makes Guid.Parse throw FormatException.
        /// </summary>
        public static TutorialObjective Deserialize(Backend.SaveGameStruct_TutorialObjective saveData)
        {
            var objective = _factory[saveData.Id]();
            objective._guid = Guid.Parse(saveData.Guid);
            objective.currentChallengeProgress = saveData.CurrentChallengeProgress;
            objective.hasBeenShown = saveData.HasBeenShown;

            return objective;
        }
        
        /// <summary>
        /// Returns a new instance with a new GUID and zero progress. An unknown ID throws
        /// KeyNotFoundException.
        /// </summary>
        public static TutorialObjective NewInstance(string tutorialObjectiveId)
        {
            return _factory[tutorialObjectiveId]();
        }
    }
    
    /// <summary>
    /// Pairs a control's description ID with the sprite shown for it. It only holds the two values.
    /// </summary>
    public class TutorialControlItemEntity
    {
        #region Variables
        
        public string controlDescriptionID;
        public Sprite controlSprite;
        
        #endregion
        
        
        #region Constructors
        
        public TutorialControlItemEntity(string _controlDescriptionID, Sprite _controlSprite)
        {
            controlDescriptionID   = _controlDescriptionID;
            controlSprite   = _controlSprite;
        }
        
        #endregion
    }
}
