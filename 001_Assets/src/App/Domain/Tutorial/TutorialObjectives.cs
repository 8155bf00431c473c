namespace Tutorial
{
#pragma warning disable 169, 414
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using System.Collections.Generic;
    using Debug = UnityEngine.Debug;
#if UNITY_EDITOR
    using UnityEditor;
#endif

    public class TutorialObjectiveCameraMovement : TutorialObjective
    {
        public const string _ID = "cameraMovement_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_CameraMovement_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveCameraMovement() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveCameraMovement New()
        {
            TutorialObjectiveCameraMovement lObjective = new TutorialObjectiveCameraMovement();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_CameraMovement_moveInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_WASD));
                lReturn.Add(new TutorialControlItemEntity("tut_CameraMovement_rotateInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_QE));
                lReturn.Add(new TutorialControlItemEntity("tut_CameraMovement_zoomInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_MouseWheel));
                return lReturn;
            }
        }
    }

    public class TutorialObjectivePlaceMechas : TutorialObjective
    {
        public const string _ID = "placeMechas_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_PlaceMechas_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectivePlaceMechas(Vector3? _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectivePlaceMechas New()
        {
            TutorialObjectivePlaceMechas lObjective = new TutorialObjectivePlaceMechas(new Vector3(2f, 0.5f, 2f));

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_PlaceMechas_placeInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_LeftClick));
                lReturn.Add(new TutorialControlItemEntity("tut_PlaceMechas_quitMechasInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_RightClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveStartToPlay : TutorialObjective
    {
        public const string _ID = "startToPlay_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_StartToPlay_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveStartToPlay() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveStartToPlay New()
        {
            TutorialObjectiveStartToPlay lObjective = new TutorialObjectiveStartToPlay();

            return lObjective;
        }
    }

    public class TutorialObjectiveMechaSelection : TutorialObjective
    {
        public const string _ID = "mechaSelection_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_MechaSelection_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveMechaSelection(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveMechaSelection New()
        {

            TutorialObjectiveMechaSelection lObjective = new TutorialObjectiveMechaSelection(new Vector3(2f, 1f, 2f));

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_MechaSelection_selectInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_LeftClick));
                lReturn.Add(new TutorialControlItemEntity("tut_MechaSelection_unselectInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_RightClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveMechaReselection : TutorialObjective
    {
        public const string _ID = "mechaReselection_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_MechaSelection_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveMechaReselection() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveMechaReselection New()
        {

            TutorialObjectiveMechaReselection lObjective = new TutorialObjectiveMechaReselection();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_MechaSelection_selectInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_LeftClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveMechaMovement : TutorialObjective
    {
        public const string _ID = "mechaMovement_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_MechaMovement_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveMechaMovement(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveMechaMovement New()
        {
            TutorialObjectiveMechaMovement lObjective = new TutorialObjectiveMechaMovement(new Vector3(3f, 1f, 2f));

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_MechaMovement_confirmInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_LeftClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveSelectAttack : TutorialObjective
    {
        public const string _ID = "selectAttack_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_SelectAttack_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveSelectAttack() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveSelectAttack New()
        {
            TutorialObjectiveSelectAttack lObjective = new TutorialObjectiveSelectAttack();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_AttackModeSelect_attackInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_2));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveMechaAttack : TutorialObjective
    {
        public const string _ID = "mechaAttack_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_MechaAttack_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveMechaAttack(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveMechaAttack New()
        {
            TutorialObjectiveMechaAttack lObjective = new TutorialObjectiveMechaAttack(Vector3.zero);

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_MechaAttack_confirmInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_LeftClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveActionPoints : TutorialObjective
    {
        public const string _ID = "actionPoints_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_ActionPoints_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveActionPoints() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveActionPoints New()
        {
            TutorialObjectiveActionPoints lObjective = new TutorialObjectiveActionPoints();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_ActionPoints_deleteInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_RightClick));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveExecuteTurn : TutorialObjective
    {
        public const string _ID = "executeTurn_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_ExecuteTurn_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveExecuteTurn() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveExecuteTurn New()
        {
            TutorialObjectiveExecuteTurn lObjective = new TutorialObjectiveExecuteTurn();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_ExecuteTurn_executeInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_Space));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveAbilitySelect : TutorialObjective
    {
        public const string _ID = "mechaAbilitySelect_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_AbilitySelect_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveAbilitySelect() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveAbilitySelect New()
        {
            TutorialObjectiveAbilitySelect lObjective = new TutorialObjectiveAbilitySelect();

            return lObjective;
        }

        public override List<TutorialControlItemEntity> TutorialControlItemEntities
        {
            get
            {
                List<TutorialControlItemEntity> lReturn = new List<TutorialControlItemEntity>();
                lReturn.Add(new TutorialControlItemEntity("tut_AbilitySelect_changeModuleInput", RepresentationPool.instance.ui_Spr_Tut_CameraMovement_TAB));
                return lReturn;
            }
        }
    }

    public class TutorialObjectiveKillEnemyInPreview : TutorialObjective
    {
        public const string _ID = "killEnemyInPreview_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_KillEnemy_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveKillEnemyInPreview(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveKillEnemyInPreview New()
        {

            TutorialObjectiveKillEnemyInPreview lObjective = new TutorialObjectiveKillEnemyInPreview(new Vector3(5f, 1f, 2f));

            return lObjective;
        }
    }

    public class TutorialObjectiveKillEnemy : TutorialObjective
    {
        public const string _ID = "killEnemy_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_KillEnemy_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveKillEnemy(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveKillEnemy New()
        {

            TutorialObjectiveKillEnemy lObjective = new TutorialObjectiveKillEnemy(new Vector3(5f, 1f, 2f));

            return lObjective;
        }
    }

    public class TutorialObjectiveLevelObjectives : TutorialObjective
    {
        public const string _ID = "levelObjectives_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_LevelObjectives_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveLevelObjectives() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveLevelObjectives New()
        {
            TutorialObjectiveLevelObjectives lObjective = new TutorialObjectiveLevelObjectives();

            return lObjective;
        }
    }

    public class TutorialObjectiveKillAllEnemiesInLevel : TutorialObjective
    {
        public const string _ID = "killAllEnemiesInLevel_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_KillAllEnemiesInLevel_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveKillAllEnemiesInLevel() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveKillAllEnemiesInLevel New()
        {
            TutorialObjectiveKillAllEnemiesInLevel lObjective = new TutorialObjectiveKillAllEnemiesInLevel();

            return lObjective;
        }
    }

    public class TutorialObjectiveJumpAndKillEnemiesInLevel : TutorialObjective
    {
        public const string _ID = "jumpKillEnemy_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_JumpAndKillAllEnemiesInLevel_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.right;

        private TutorialObjectiveJumpAndKillEnemiesInLevel() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveJumpAndKillEnemiesInLevel New()
        {
            TutorialObjectiveJumpAndKillEnemiesInLevel lObjective = new TutorialObjectiveJumpAndKillEnemiesInLevel();

            return lObjective;
        }
    }

    public class TutorialObjectiveAllMechsActions : TutorialObjective
    {
        public const string _ID = "allMechsActions_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_AllMechsActions_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveAllMechsActions() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveAllMechsActions New()
        {
            TutorialObjectiveAllMechsActions lObjective = new TutorialObjectiveAllMechsActions();

            return lObjective;
        }
    }

    public class TutorialObjectiveBuildings : TutorialObjective
    {
        public const string _ID = "tileBuildingsinfo_ID";
        private const string CHALLENGE_DESCRIPTION = "city_penalty";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveBuildings() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveBuildings New()
        {
            TutorialObjectiveBuildings lObjective = new TutorialObjectiveBuildings();

            return lObjective;
        }
    }

    public class TutorialObjectiveStarMapInfo : TutorialObjective
    {
        public const string _ID = "entergarageInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_StarMapInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveStarMapInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveStarMapInfo New()
        {
            TutorialObjectiveStarMapInfo lObjective = new TutorialObjectiveStarMapInfo();

            return lObjective;
        }
    }


    public class TutorialObjectiveSelectGarage : TutorialObjective
    {
        public const string _ID = "selectGarage_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_SelectGarage_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveSelectGarage() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveSelectGarage New()
        {
            TutorialObjectiveSelectGarage lObjective = new TutorialObjectiveSelectGarage();

            return lObjective;
        }
    }

    public class TutorialObjectiveSelectPlanet : TutorialObjective
    {
        public const string _ID = "selectPlanet_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_SelectPlanet_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveSelectPlanet(Vector3 _arrowPosition) : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {
            arrowPosition = _arrowPosition;
        }

        public static TutorialObjectiveSelectPlanet New()
        {
            TutorialObjectiveSelectPlanet lObjective = new TutorialObjectiveSelectPlanet(new Vector3(60f, 10f, 0f));
            
            return lObjective;
        }
    }

    public class TutorialObjectiveEnterPlanet : TutorialObjective
    {
        public const string _ID = "enterPlanet_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_EnterPlanet_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveEnterPlanet() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveEnterPlanet New()
        {
            TutorialObjectiveEnterPlanet lObjective = new TutorialObjectiveEnterPlanet();

            return lObjective;
        }
    }

    public class TutorialObjectiveNodesExplanation : TutorialObjective
    {
        public const string _ID = "nodesExplanation_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_NodesExplanation";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveNodesExplanation() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveNodesExplanation New()
        {
            TutorialObjectiveNodesExplanation lObjective = new TutorialObjectiveNodesExplanation();

            return lObjective;
        }
    }

    public class TutorialObjectiveAddMechas : TutorialObjective
    {
        public const string _ID = "addMechas_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_addMechas_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveAddMechas() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveAddMechas New()
        {
            TutorialObjectiveAddMechas lObjective = new TutorialObjectiveAddMechas();

            return lObjective;
        }
    }

    public class TutorialObjectiveGarageInfo : TutorialObjective
    {
        public const string _ID = "garageInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_GarageInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveGarageInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveGarageInfo New()
        {
            TutorialObjectiveGarageInfo lObjective = new TutorialObjectiveGarageInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveGarageMainWeaponSelect : TutorialObjective
    {
        public const string _ID = "garageMainWeaponSelect_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_GarageMainWeaponSelect_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveGarageMainWeaponSelect() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveGarageMainWeaponSelect New()
        {
            TutorialObjectiveGarageMainWeaponSelect lObjective = new TutorialObjectiveGarageMainWeaponSelect();

            return lObjective;
        }
    }

    public class TutorialObjectiveGarageNewWeaponSelect : TutorialObjective
    {
        public const string _ID = "garageNewWeaponSelect_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_NewWeaponSelect_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveGarageNewWeaponSelect() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveGarageNewWeaponSelect New()
        {
            TutorialObjectiveGarageNewWeaponSelect lObjective = new TutorialObjectiveGarageNewWeaponSelect();

            return lObjective;
        }
    }

    public class TutorialObjectiveGarageMainWeaponEquip : TutorialObjective
    {
        public const string _ID = "garageMainWeaponEquip_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_GarageMainWeaponEquip_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveGarageMainWeaponEquip() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveGarageMainWeaponEquip New()
        {
            TutorialObjectiveGarageMainWeaponEquip lObjective = new TutorialObjectiveGarageMainWeaponEquip();

            return lObjective;
        }
    }

    public class TutorialObjectiveExitGarage : TutorialObjective
    {
        public const string _ID = "exitGarage_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_ExitGarage_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.rightUp;

        private TutorialObjectiveExitGarage() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveExitGarage New()
        {
            TutorialObjectiveExitGarage lObjective = new TutorialObjectiveExitGarage();

            return lObjective;
        }
    }

    public class TutorialObjectiveAbilityAttackInfo : TutorialObjective
    {
        public const string _ID = "abilityAttackInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_AbilityAttack_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveAbilityAttackInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveAbilityAttackInfo New()
        {
            TutorialObjectiveAbilityAttackInfo lObjective = new TutorialObjectiveAbilityAttackInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveTileEffectsInfo : TutorialObjective
    {
        public const string _ID = "tileEffectsinfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_TileEffectsInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveTileEffectsInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveTileEffectsInfo New()
        {
            TutorialObjectiveTileEffectsInfo lObjective = new TutorialObjectiveTileEffectsInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveCoolingActionInfo : TutorialObjective
    {
        public const string _ID = "coolingActionInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_CoolingActionInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveCoolingActionInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveCoolingActionInfo New()
        {
            TutorialObjectiveCoolingActionInfo lObjective = new TutorialObjectiveCoolingActionInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveHeatEffectsInfo : TutorialObjective
    {
        public const string _ID = "heatEffectsInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_HeatEffectInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveHeatEffectsInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveHeatEffectsInfo New()
        {
            TutorialObjectiveHeatEffectsInfo lObjective = new TutorialObjectiveHeatEffectsInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveOverheatEffectsInfo : TutorialObjective
    {
        public const string _ID = "overhetedEffectInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_OverheatedEffectInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveOverheatEffectsInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveOverheatEffectsInfo New()
        {
            TutorialObjectiveOverheatEffectsInfo lObjective = new TutorialObjectiveOverheatEffectsInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveOverheatEffectsTaunt : TutorialObjective
    {
        public const string _ID = "overhetedEffectTaunt_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_EnemyHeatEffectTaunt_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveOverheatEffectsTaunt() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveOverheatEffectsTaunt New()
        {
            TutorialObjectiveOverheatEffectsTaunt lObjective = new TutorialObjectiveOverheatEffectsTaunt();

            return lObjective;
        }
    }

    public class TutorialObjectiveEnemyHeatEffectsInfo : TutorialObjective
    {
        public const string _ID = "enemyHeatEffectsInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_EnemyHeatEffectInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveEnemyHeatEffectsInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveEnemyHeatEffectsInfo New()
        {
            TutorialObjectiveEnemyHeatEffectsInfo lObjective = new TutorialObjectiveEnemyHeatEffectsInfo();

            return lObjective;
        }
    }

    public class TutorialObjectiveEnemyOverheatEffectsInfo : TutorialObjective
    {
        public const string _ID = "enemyOverhetedEffectInfo_ID";
        private const string CHALLENGE_DESCRIPTION = "tut_EnemyOverhetedEffectInfo_description";
        private const int MAX_CHALLENGE_COUNT = 1;
        private const PanelPosition PANEL_POSITION = PanelPosition.center;

        private TutorialObjectiveEnemyOverheatEffectsInfo() : base(_ID, CHALLENGE_DESCRIPTION, MAX_CHALLENGE_COUNT, PANEL_POSITION)
        {

        }

        public static TutorialObjectiveEnemyOverheatEffectsInfo New()
        {
            TutorialObjectiveEnemyOverheatEffectsInfo lObjective = new TutorialObjectiveEnemyOverheatEffectsInfo();

            return lObjective;
        }
    }
}
