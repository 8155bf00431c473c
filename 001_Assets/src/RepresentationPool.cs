/*
 * Holds the game's visual assets as fields on one MonoBehaviour, filled in through the Unity
 * Inspector: manager and camera prefabs, menu and HUD prefabs, mech bodies by chassis and paint,
 * modules, enemies, projectile and hit effects, biome post-processing, tiles, pilot portraits and
 * icons. Other code reads the public fields straight off the component, reached through the static
 * instance field. The private [SerializeField] fields sit beside private Dictionary fields keyed
 * by strings or by enums such as CurrentMechaColor, RangeType, ImpactType and ObjectiveType, so
 * those assets are reached by key rather than by field name. None of the dictionaries has an
 * initializer, so each stays null until assigned, and a lookup before that throws a
 * NullReferenceException. The class is declared partial, and the Header and Space attributes only
 * change how the Inspector lays out the fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.Video;

//clase que tiene guardado las represetnaciones visuales de el mundo y ciertos minrepresetnaciones (ej los diferentes personajes se guardara un prefab referenciado),
//este trabajo lo hace directamente en start(), el resto de codigo llama a las referencias de aqui usando un kay(que base a lo recibido retorna un GO u otro)
public partial class RepresentationPool : MonoBehaviour
{
    /// <summary>
    /// Static, so one slot is shared by every RepresentationPool component in every loaded scene.
    /// It starts null and no declaration here sets it. If several components assign themselves, the
    /// last assignment wins and the others become unreachable through it.
    /// </summary>
    public static RepresentationPool instance;
    #region POOL VARIABLES
    //pool_managerObj_ref
    public TMPro.TMP_FontAsset englishFontAsset; public TMPro.TMP_FontAsset chineseFontAsset;
    /// <summary>
    /// Manager, camera and post-process prefabs live in public fields, which Unity serializes
    /// without [SerializeField]. Clearing one of them in the Inspector leaves null for anything
    /// that instantiates it.
    /// </summary>
    public GameObject prefab_TileManager, prefab_PlayerControl, prefab_EnemyControl,
        prefab_LevelManager, prefab_LevelInitializator,
        prefab_TutorialManager, prefab_AchievementDisplay, prefab_LevelCamera, prefab_MenuCamera, prefab_RunCamera,
        prefab_CameraOverlayParentMechGarage, prefab_CameraOverlayParentModuleSubstitution,
        prefab_CamerasMechasInitialEquipment, prefab_InputManager, prefab_MapManager, prefab_PostProcessVolume;
    //materials
    [Header("Materials")]public Material mat_characterPhantom;public Material mat_EnemyPhantomDead,mat_MechaPhantomDead;
    /// <summary>
    /// Material references are shared assets. Assigning one of these to a renderer's sharedMaterial
    /// changes every renderer that uses it, while assigning to .material gives that renderer its
    /// own copy.
    /// </summary>
    public Material mat_characterOverheatedSprite,mat_characterOverheatedMesh; public Material mat_characterEndTurnSprite,mat_characterEndTurnMesh;

    //Menus/UI
    [Header("Menus")]public GameObject prefab_MainMenuBehaviour;public GameObject prefab_EquipmentSelectionMenuBehaviour;public GameObject prefab_InitialDialog,prefab_TutorialQuestion,prefab_Credits;
    /// <summary>
    /// Win and lose end-of-run screens are separate prefabs, so a change to the shared layout has
    /// to be made in both.
    /// </summary>
    public GameObject prefab_GarageMenuBehaviour, prefab_RunManagerBehaviour, prefab_RunEndMenuBehaviourLose, prefab_RunEndMenuBehaviourWin, prefab_UIRewardBehaviour;
    /// <summary>
    /// Prefabs for the substitution, options and cheats menus, read directly by field like the
    /// other public menu prefabs.
    /// </summary>
    public GameObject prefab_SubstitutionMenu, prefab_OptionsMenu, prefab_CheatsMenu;
    //UI
    [Header("Menu UI")]
    public GameObject prefab_MessageSaveGame;public GameObject prefab_SelectMissionButton;public GameObject prefab_SelectModuleButton;
    /// <summary>
    /// Button prefabs used as templates for list entries. Each instantiation is a new object, so a
    /// change to the prefab affects only buttons created after it.
    /// </summary>
    public GameObject prefab_SubstitutionModuleButton,prefab_PilotSelectionButton,prefab_PackSelectionButton,prefab_MechaSelectionButton;
    public GameObject prefab_NodeMapMechaPortrait, prefab_PossibleEnemyPortrait,prefab_PossibleBountyPortrait;
    /// <summary>
    /// Store and contract prefabs. Buying, selling, healing and contract offers each get their own
    /// button template, so a style change has to be repeated on each one.
    /// </summary>
    public GameObject prefab_ModuleButtonOnStore,prefab_ModuleToSellButtonOnStore,prefab_HealButtonOnStore,prefab_SellModuleButtonOnStore,
        prefab_ContractButtonOnStore,prefab_ContractButtonOnStartAct,prefab_ChooseContractOnStartActPanel;
    /// <summary>
    /// Equipped-module prefabs come in button/info pairs for attack modules and for core modules,
    /// four fields in all.
    /// </summary>
    public GameObject prefab_EquippedAttackModuleButton, prefab_EquippedAttackModuleInfo, prefab_EquippedCoreModuleButton, prefab_EquippedCoreModuleInfo;
    /// <summary>
    /// The field names here start with a capital "Prefab_" while most neighbours use "prefab_", so
    /// a search by prefix has to match both spellings.
    /// </summary>
    public GameObject Prefab_EventUI, Prefab_ShopUI, Prefab_TutorialPanelUI, Prefab_TutorialArrow, Prefab_TutorialControlInfoItem,Prefab_UnlockAchievementUI, Prefab_IndividualAchievement;
    public GameObject Prefab_ModuleLevelPanelLevelElementUI;
    public GameObject Prefab_rewardContractIconTooltip;
    /// <summary>
    /// Full-screen overlay prefabs for the black fade panel and the black bars.
    /// </summary>
    public GameObject prefab_BlackPanelFade,prefab_BlackBars;
    public GameObject prefab_LoadingScreen;
    public GameObject prefab_HangarBackground;
    /// <summary>
    /// Unlike the GameObject fields around them, these three garage panel fields hold Sprite assets
    /// despite the prefab_ prefix, so they are assigned to components rather than spawned as
    /// objects.
    /// </summary>
    [Space] public Sprite prefab_GaragePanelTop;
    public Sprite prefab_GaragePanelCenter,prefab_GaragePanelBot;

    //HUD UI
    [Header("HUD UI")]
    public GameObject Prefab_VictoryPanelUI,Prefab_VictoryPanelContractsUI;
    /// <summary>
    /// The HUD info panels for enemies, turrets and tile effects, and the blue, red and
    /// blue-generator tile element panels, are separate prefabs with no shared lookup.
    /// </summary>
    public GameObject Prefab_enemyInfoPanel,Prefab_turretInfoPanel, Prefab_tileEffectInfoPanel, Prefab_tileHealthEffectInfoPanel,
        Prefab_tileElementPanelBlue,Prefab_tileElementPanelBlueGenerator, Prefab_tileElementPanelRed;

    //UI EN MUNDO
    [Header("In world level UI")]public GameObject prefab_InGameUIManager,prefab_RunUIManager, prefab_DamageFeedbackCanvas, prefab_HealFeedbackCanvas, prefab_HeatFeedbackCanvas,
    prefab_MovementLineRenderer, prefab_MovementPreviewLineRenderer, prefab_MovementPreviewSphere,
    prefab_aimPrevisualizationLineRenderer, prefab_aimRedPrevisualizationSphere, prefab_aimGreenPrevisualizationSphere,prefab_aimPrevisualizationMovementLineRenderer,
    prefab_ImpactPreviewIcon, prefab_MechaDeathPreviewIcon, prefab_DeathPreviewIcon,prefab_DestroyPreviewIcon,prefab_OverheatedPreviewIcon, inWorldPointer;
    //Cursor Icons
    public Texture2D uiSprDefaultCursor, uiSprAttackCursor, uiSprCanNotAttackCursor, uiSprMoveCursor, uiSprSelectCursor;
    //CHANGE VIS
    public GameObject prefab_separatorBar,prefab_separatorBarHeated;
    //HP Bar Sprites
    public Sprite uiSpr_healthBarNormal, uiSpr_healthBarInvencivility;
    //Heat Bar Sprites
    public Sprite uiSpr_heatBarNormal, uiSpr_heatBarHeated, uiSpr_heatBarOverheated;

    //UI Buttons
    [Header("UI Buttons")]
    public Sprite
    ui_Spr_Buttons_backButton,
    ui_Spr_Buttons_continueButton,
    ui_Spr_Buttons_exitButton,
    ui_Spr_Buttons_XButton,
    ui_Spr_Buttons_BButton,
    ui_Spr_Buttons_YButton,
    ui_Spr_Buttons_AButton,
    ui_Spr_Buttons_LBButton,
    ui_Spr_Buttons_RBButton;

    //RUN MAP Y MUNDO
    [Header("--- RunMapGO ----------")]
    public GameObject prefabRunNode;
    /// <summary>
    /// Run-map scene objects for the player ship and the feedback shown on a planet that can't be
    /// selected.
    /// </summary>
    public GameObject player_Spaceship,planet_nonSelectableFeedback;
    /// <summary>
    /// The two coloured space clouds and the unlock and next-act effects are separate fields, so
    /// adding a colour means adding a field.
    /// </summary>
    public GameObject fx_SpaceCloudBlue, fx_SpaceCloudPink,fx_UnlockNextPlanets, fx_LoadNextAct;
    //SKYBOX
    public List<Material> skyboxList;
    /// <summary>
    /// The garage skybox has its own field instead of sitting in skyboxList, so code that walks or
    /// indexes the list never reaches it.
    /// </summary>
    public Material skyboxGarageMech;

    //Prefab de planetas que al hacer click en runmapManager instantia este prefba y le pasa los datos
    public GameObject prefab_PlanetNameUI, prefab_PlanetTypeIconInfo;
    /// <summary>
    /// One sprite each for event, store, combat and boss nodes on the run map.
    /// </summary>
    public Sprite spr_NodeTypeEventIcon, spr_NodeTypeStoreIcon, spr_NodeTypeCombatIcon, spr_NodeTypeBossIcon;
    
    #region MECHA_POOL
    //(GETSPAWNPOSITION POOL) en contexto (levelInitilizator).
    //Usando para gnerar instancias de los diferentes meca prefaps segun la variable player_mechaBodyType
    Dictionary<string, List<GameObject>> RunMapPlanetsRepresentationDictionary;

    //(GETSPAWNPOSITION POOL) en contexto (levelInitilizator).
    //Usando para gnerar instancias de los diferentes meca prefaps segun la variable player_mechaBodyType
    [Header("--- Mechas ----------")][SerializeField] GameObject
        mch_basic, mch_light, mch_advanced;

    /// <summary>
    /// Maps a paint colour to a list of prefabs for the basic chassis. Fourteen colour lists
    /// follow, one per colour, and the light and advanced chassis repeat the same fourteen. Because
    /// a value is a List, one colour can hold several objects, and a list left empty in the
    /// Inspector becomes an empty value that an indexed read would fail on.
    /// </summary>
    Dictionary<CurrentMechaColor, List<GameObject>> mechaBasicColorsRepresentationDictionary;
    [Header("--- MECHA COLORS BASIC ----------")]
    [SerializeField] List<GameObject> mechaBasicColorRed;
    [SerializeField] List<GameObject> mechaBasicColorYellow;
    [SerializeField] List<GameObject> mechaBasicColorBlue;
    [SerializeField] List<GameObject> mechaBasicColorGreen;
    [SerializeField] List<GameObject> mechaBasicColorOrange;
    [SerializeField] List<GameObject> mechaBasicColorLightBlue;
    [SerializeField] List<GameObject> mechaBasicColorBlackGolden;
    [SerializeField] List<GameObject> mechaBasicColorWhiteRed;
    [SerializeField] List<GameObject> mechaBasicColorFullGold;
    [SerializeField] List<GameObject> mechaBasicColorEva01;
    [SerializeField] List<GameObject> mechaBasicColorJungleCamouflage;
    [SerializeField] List<GameObject> mechaBasicColorDesertCamouflage;
    [SerializeField] List<GameObject> mechaBasicColorSnowCamouflage;
    [SerializeField] List<GameObject> mechaBasicColorPolice;

    /// <summary>
    /// Same colour-to-list shape as the basic chassis map, fed from the fourteen light-chassis
    /// lists below.
    /// </summary>
    Dictionary<CurrentMechaColor, List<GameObject>> mechaLightColorsRepresentationDictionary;
    [Header("--- MECHA COLORS LIGHT----------")]
    [SerializeField] List<GameObject> mechaLightColorRed;
    [SerializeField] List<GameObject> mechaLightColorYellow;
    [SerializeField] List<GameObject> mechaLightColorBlue;
    [SerializeField] List<GameObject> mechaLightColorGreen;
    [SerializeField] List<GameObject> mechaLightColorOrange;
    [SerializeField] List<GameObject> mechaLightColorLightBlue;
    [SerializeField] List<GameObject> mechaLightColorBlackGolden;
    [SerializeField] List<GameObject> mechaLightColorWhiteRed;
    [SerializeField] List<GameObject> mechaLightColorFullGold;
    [SerializeField] List<GameObject> mechaLightColorEva01;
    [SerializeField] List<GameObject> mechaLightColorJungleCamouflage;
    [SerializeField] List<GameObject> mechaLightColorDesertCamouflage;
    [SerializeField] List<GameObject> mechaLightColorSnowCamouflage;
    [SerializeField] List<GameObject> mechaLightColorPolice;

    /// <summary>
    /// Advanced-chassis counterpart of the two colour maps above, with the same fourteen colour
    /// lists.
    /// </summary>
    Dictionary<CurrentMechaColor, List<GameObject>> mechaAdvancedColorsRepresentationDictionary;
    [Header("--- MECHA COLORS ADVANCED----------")]
    [SerializeField] List<GameObject> mechaAdvancedColorRed;
    [SerializeField] List<GameObject> mechaAdvancedColorYellow;
    [SerializeField] List<GameObject> mechaAdvancedColorBlue;
    [SerializeField] List<GameObject> mechaAdvancedColorGreen;
    [SerializeField] List<GameObject> mechaAdvancedColorOrange;
    [SerializeField] List<GameObject> mechaAdvancedColorLightBlue;
    [SerializeField] List<GameObject> mechaAdvancedColorBlackGolden;
    [SerializeField] List<GameObject> mechaAdvancedColorWhiteRed;
    [SerializeField] List<GameObject> mechaAdvancedColorFullGold;
    [SerializeField] List<GameObject> mechaAdvancedColorEva01;
    [SerializeField] List<GameObject> mechaAdvancedColorJungleCamouflage;
    [SerializeField] List<GameObject> mechaAdvancedColorDesertCamouflage;
    [SerializeField] List<GameObject> mechaAdvancedColorSnowCamouflage;
    [SerializeField] List<GameObject> mechaAdvancedColorPolice;

    #endregion

    #region MECHA DUMMIES
    //(ONHOVER POOL)  en contexto (dummy manager).
    //Usando para gnerar instancias en onhover del meca dummy segun la variable DummyhoverAction
    Dictionary<string, GameObject> mechaRepresentationDictionary;
    /// <summary>
    /// Three dummy prefabs, one per chassis. The two string-keyed maps around them use the
    /// indexer's usual rule: a key spelled differently from the one stored throws
    /// KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    [Header("--- Mechas Dummies ----------")]
    [SerializeField]
    GameObject dmy_mch_basic, dmy_mch_Light, dmy_mch_advanced;

    //CondicionPara DUMMY
    Dictionary<string, GameObject> mechaDummiesRepresentationDictionary;

    #endregion

    #region MODULES
    /// <summary>
    /// Sixteen weapon prefabs, eleven special abilities and twelve cores below all feed one
    /// string-keyed map, moduleRepresentationDictionary. A key therefore has to be unique across
    /// the three groups, and Dictionary.Add throws on a duplicate key.
    /// </summary>
    [Header("--- Weapons ----------")]
    //(RETURN_WEAPON_POOL) en contexto (levelInitilizator).
    [SerializeField] GameObject
                    mod_MissileLauncherLevel1,
                     mod_SwordLevel1,
                     mod_ShotgunLevel1,
                     mod_MachineGunLevel1,
                     mod_RifleLevel1,
                     mod_ProtonGunLevel1,
                     mod_SniperLevel1,
                     mod_RailGunLevel1,
                     mod_FlamethrowerLevel1,
                     mod_GrenadeLauncherLevel1,
                     mod_AtomicCanonLevel1,
                     mod_AtomicHeavyMGLevel1,
                     mod_AtomicRepeaterLevel1,
                     mod_DoubleCannonLevel1,
                     mod_TargetRifleLevel1,
                     mod_LaserCanonLevel1;

    /// <summary>
    /// Eleven special-ability prefabs, each at level 1 only.
    /// </summary>
    [Space]
    [Header("--- Special Abilities ----------")]
    [SerializeField]GameObject mod_BallisticShieldLevel1;
     [SerializeField] GameObject mod_DashLevel1;
    [SerializeField] GameObject mod_EmergencyDronLevel1;
    [SerializeField] GameObject mod_HeatAbsorberLevel1;
    [SerializeField] GameObject mod_IcePiercerLevel1;
    [SerializeField] GameObject mod_JumpLevel1;
    [SerializeField] GameObject mod_MolotovLevel1;
    [SerializeField] GameObject mod_PunchLevel1;
    [SerializeField] GameObject mod_RemoteTurretLevel1;
    [SerializeField] GameObject mod_SteelAtracttorLevel1;
    [SerializeField] GameObject mod_HookLevel1;

    /// <summary>
    /// Twelve core prefabs: four engine families, each with a base model and two variations.
    /// </summary>
    [Space]
    [Header("--- Cores ----------")]
    [SerializeField] GameObject
                    mod_BasicEngineLevel1,
                    mod_BasicEngineVariation1Level1,
                    mod_BasicEngineVariation2Level1,
                    mod_LightEngineLevel1,
                    mod_LightEngineVariation1Level1,
                    mod_LightEngineVariation2Level1,
                    mod_SupportEngineLevel1,
                    mod_SupportEngineVariation1Level1,
                    mod_SupportEngineVariation2Level1,
                    mod_TankEngineLevel1,
                    mod_TankEngineVariation1Level1,
                    mod_TankEngineVariation2Level1;

    //CondicionPara WEAPON
    Dictionary<string, GameObject> moduleRepresentationDictionary;

    /// <summary>
    /// The two clip blocks share the same header, and their split does not follow the
    /// weapon/ability split: the Molotov clip sits in the first block, and the Flamethrower and
    /// TargetRifle clips sit in the second. Find a clip by its field name, not by its block.
    /// </summary>
    [Space]
    [Header("--- VIDEO WEAPONS ----------")]
    [SerializeField] VideoClip mod_MissileLauncherLevelVideoClip;
    [SerializeField] VideoClip mod_SwordLevelVideoClip;
    [SerializeField] VideoClip mod_ShotgunLevelVideoClip;
    [SerializeField] VideoClip mod_MachineGunLevelVideoClip;
    [SerializeField] VideoClip mod_RifleLevelVideoClip;
    [SerializeField] VideoClip mod_MolotovLevelVideoClip;
    [SerializeField] VideoClip mod_ProtonGunLevelVideoClip;
    [SerializeField] VideoClip mod_SniperLevelVideoClip;
    [SerializeField] VideoClip mod_RailGunLevelVideoClip;
    [SerializeField] VideoClip mod_GrenadeLauncherLevelVideoClip;
    [SerializeField] VideoClip mod_AtomicCanonLevelVideoClip;
    [SerializeField] VideoClip mod_AtomicHeavyMGLevelVideoClip;
    [SerializeField] VideoClip mod_AtomicRepeaterLevelVideoClip;
    [SerializeField] VideoClip mod_DoubleCannonLevelVideoClip;
    [SerializeField] VideoClip mod_LaserCanonLevelVideoClip;

    /// <summary>
    /// Second block of module clips, under the same header text as the first.
    /// </summary>
    [Space]
    [Header("--- VIDEO WEAPONS ----------")]
    [SerializeField] VideoClip mod_BallisticShieldLevelVideoClip;
    [SerializeField] VideoClip mod_DashLevelVideoClip;
    [SerializeField] VideoClip mod_EmergencyDronLevelVideoClip;
    [SerializeField] VideoClip mod_HeatAbsorberLevelVideoClip;
    [SerializeField] VideoClip mod_IcePiercerLevelVideoClip;
    [SerializeField] VideoClip mod_JumpLevelVideoClip;
    [SerializeField] VideoClip mod_FlamethrowerLevelVideoClip;
    [SerializeField] VideoClip mod_PunchLevelVideoClip;
    [SerializeField] VideoClip mod_RemoteTurretLevelVideoClip;
    [SerializeField] VideoClip mod_SteelAtracttorLevelVideoClip;
    [SerializeField] VideoClip mod_HookLevelVideoClip;
    [SerializeField] VideoClip mod_TargetRifleLevelVideoClip;
    /// <summary>
    /// The two blocks give 15 + 12 = 27 clips, which matches 16 weapons plus 11 abilities. The
    /// twelve cores have no clip, so a lookup with a core key has nothing to return.
    /// </summary>
    Dictionary<string, VideoClip> moduleVideoRepresentationDictionary;

    #endregion

    #region MODULE UI SPRITES
    #region RANGERIMPACT

    /// <summary>
    /// Four range-shape sprites. The map below is keyed by RangeType, an enum nested in
    /// RepresentationPool, so adding a shape needs a new enum member as well as a sprite.
    /// </summary>
    [Space]
    [Header("UI_Range_Types")]
    [SerializeField] Sprite uiSprLineRange;[SerializeField] Sprite uiSprDiamondRange;[SerializeField] Sprite uiSprOneTileRange;[SerializeField] Sprite uiSprOnlyEvenRange;
    //CONDICION_SPRITE_RANGE
    Dictionary<RepresentationPool.RangeType, Sprite> ui_RangeTypeIconsRepresentationDictionary;

    /// <summary>
    /// Seven impact-shape sprites, looked up by the nested ImpactType enum declared below.
    /// </summary>
    [Space]
    [Header("UI_Impact_Types")]
    [SerializeField] Sprite uiSprOneTileImpact;[SerializeField] Sprite uiSprLineImpact;
    [SerializeField] Sprite uiSprCrossImpact;[SerializeField] Sprite uiSprXShapeImpact;
    [SerializeField] Sprite uiSprDiamondImpact;[SerializeField] Sprite uiSprThreeTilesImpact;
    [SerializeField] Sprite uiSprConeImpact;
    //CONDICION_SPRITE_RANGE

    Dictionary<RepresentationPool.ImpactType, Sprite> ui_ImpactTypeIconsRepresentationDictionary;
    #endregion



    #region MECHA
    /// <summary>
    /// One Sprite per colour, unlike the prefab maps above, which hold a List per colour. The
    /// fourteen colours match the prefab lists, so a new paint needs a prefab list and an icon for
    /// each of the three chassis.
    /// </summary>
    [Header("--- MECHA BASIC SPRITES COLORS ----------")]
    [SerializeField] Sprite uiSpr_basicMechRed;
    [SerializeField] Sprite uiSpr_basicMechYellow;
    [SerializeField] Sprite uiSpr_basicMechBlue;
    [SerializeField] Sprite uiSpr_basicMechGreen;
    [SerializeField] Sprite uiSpr_basicMechOrange;
    [SerializeField] Sprite uiSpr_basicMechLightBlue;
    [SerializeField] Sprite uiSpr_basicMechBlackGolden;
    [SerializeField] Sprite uiSpr_basicMechWhiteRed;
    [SerializeField] Sprite uiSpr_basicMechFullGold;
    [SerializeField] Sprite uiSpr_basicMechEva01;
    [SerializeField] Sprite uiSpr_basicMechJungleCamouflage;
    [SerializeField] Sprite uiSpr_basicMechDesertCamouflage;
    [SerializeField] Sprite uiSpr_basicMechSnowCamouflage;
    [SerializeField] Sprite uiSpr_basicMechPolice;
    //CondicionSpriteBASIC
    Dictionary<CurrentMechaColor, Sprite> uiSpr_Basic_ColorIcons;

    /// <summary>
    /// Light-chassis icon set, the same fourteen colours in the same order as the basic set.
    /// </summary>
    [Header("--- MECHA LIGHT SPRITES COLORS ----------")]
    [SerializeField] Sprite uiSpr_LightMechRed;
    [SerializeField] Sprite uiSpr_LightMechYellow;
    [SerializeField] Sprite uiSpr_LightMechBlue;
    [SerializeField] Sprite uiSpr_LightMechGreen;
    [SerializeField] Sprite uiSpr_LightMechOrange;
    [SerializeField] Sprite uiSpr_LightMechLightBlue;
    [SerializeField] Sprite uiSpr_LightMechBlackGolden;
    [SerializeField] Sprite uiSpr_LightMechWhiteRed;
    [SerializeField] Sprite uiSpr_LightMechFullGold;
    [SerializeField] Sprite uiSpr_LightMechEva01;
    [SerializeField] Sprite uiSpr_LightMechJungleCamouflage;
    [SerializeField] Sprite uiSpr_LightMechDesertCamouflage;
    [SerializeField] Sprite uiSpr_LightMechSnowCamouflage;
    [SerializeField] Sprite uiSpr_LightMechPolice;
    //CondicionSpriteLIGHT
    Dictionary<CurrentMechaColor, Sprite> uiSpr_Light_ColorIcons;

    /// <summary>
    /// Advanced-chassis icon set, completing three chassis by fourteen colours, or 42 icons in all.
    /// </summary>
    [Header("--- MECHA ADVANCE SPRITES COLORS ----------")]
    [SerializeField] Sprite uiSpr_AdvancedMechRed;
    [SerializeField] Sprite uiSpr_AdvancedMechYellow;
    [SerializeField] Sprite uiSpr_AdvancedMechBlue;
    [SerializeField] Sprite uiSpr_AdvancedMechGreen;
    [SerializeField] Sprite uiSpr_AdvancedMechOrange;
    [SerializeField] Sprite uiSpr_AdvancedMechLightBlue;
    [SerializeField] Sprite uiSpr_AdvancedMechBlackGolden;
    [SerializeField] Sprite uiSpr_AdvancedMechWhiteRed;
    [SerializeField] Sprite uiSpr_AdvancedMechFullGold;
    [SerializeField] Sprite uiSpr_AdvancedMechEva01;
    [SerializeField] Sprite uiSpr_AdvancedMechJungleCamouflage;
    [SerializeField] Sprite uiSpr_AdvancedMechDesertCamouflage;
    [SerializeField] Sprite uiSpr_AdvancedMechSnowCamouflage;
    [SerializeField] Sprite uiSpr_AdvancedMechPolice;
    //CondicionSpriteADVANCED
    Dictionary<CurrentMechaColor, Sprite> uiSpr_Advanced_ColorIcons;
    #endregion


    #region WEAPON
    /// <summary>
    /// Module icons: 16 weapons (two here and fourteen on the next declaration), 11 abilities and
    /// 12 cores, 39 in all. These counts match the prefab groups above, so a new module needs an
    /// entry in each group.
    /// </summary>
    [Header("--- ModulesUISprites ----------")]
    [SerializeField] Sprite uiSpr_MissileLauncher;
    [SerializeField] Sprite uiSpr_Sword;
    [SerializeField] Sprite uiSpr_Shotgun, uiSpr_MachineGun, uiSpr_Rifle, uiSpr_ProtonGun, uiSpr_Sniper, uiSpr_RailGun, uiSpr_Flamethrower,
        uiSpr_Grenadelauncher, uiSpr_AtomicCanon, uiSpr_AtomicHeavyMg, uiSpr_AtomicRepeater,
        uiSpr_DoubleCannon, uiSpr_TargetRifle, uiSpr_LaserCanon;
    [Space]
    [SerializeField] Sprite uiSpr_EmergencyDron, uiSpr_Molotov, uiSpr_Punch, uiSpr_HeatAbsorber, uiSpr_Dash, uiSpr_Jump, uiSpr_BallisticShield,
        uiSpr_SteelAttractor, uiSpr_IcePiercer, uiSpr_RemoteTurret, uiSpr_Hook;

    [Space]
    [SerializeField] Sprite uiSpr_BasicEngine, uiSpr_BasicEngineVariation1, uiSpr_BasicEngineVariation2,
                            uiSpr_LightEngine, uiSpr_LightEngineVariation1, uiSpr_LightEngineVariation2,
                            uiSpr_SupportEngine, uiSpr_SupportEngineVariation1, uiSpr_SupportEngineVariation2,
                            uiSpr_TankEngine, uiSpr_TankEngineVariation1, uiSpr_TankEngineVariation2;

    /// <summary>
    /// String-keyed map placed right after the module icons. As with the other string maps, the
    /// keys have to match the strings callers pass, exactly.
    /// </summary>
    Dictionary<string, Sprite> mechaUISpritesRepresentationDictionary;


    #endregion

    #endregion


    #region ENEMIES
    //mechaRepresentationDictionary
    [Header("--- Enemies ----------")]
    [SerializeField] GameObject
        rbt_ScorpionBase, rbt_ScorpionRoot, rbt_ScorpionWide, rbt_TankShotBase, rbt_TankShotArea,
        rbt_TankShotPush, rbt_ChargeLaser, rbt_ChargeArea, rbt_ChargeFlameThrower,
        rbt_JetDash, rbt_JetBomber, rbt_JetKamikaze, rbt_SpiderHeal, rbt_SpiderHeatCold, rbt_SpiderTeleport,
        rbt_BasicTurret, rbt_FlamethrowerTurret, rbt_MorterTurret, rbt_Boss1, rbt_Boss2Cold, rbt_Boss2Hot, rbt_Boss3;


    /// <summary>
    /// There are 22 enemy prefabs declared just above, from three scorpions through the four boss
    /// entries, and this string-keyed map is placed after them.
    /// </summary>
    Dictionary<string, GameObject> enemyRepresentationDictionary;

    //ONHOVER POOL  en ENEMI DUMMYMANAGER Usando para gnerar instancias en onhover del meca dummy segun la variable DummyhoverAction
    [Header("--- Enemy Dummies ----------")]
    [SerializeField] GameObject dmy_ScorpionBase;
    /// <summary>
    /// The dummy set has 23 entries: one per enemy plus a player turret with no matching rbt_
    /// prefab. Some dummy names differ from the prefab names, such as TankBase against TankShotBase
    /// and SpiderHeatOrCold against SpiderHeatCold.
    /// </summary>
    [SerializeField] GameObject dmy_ScorpionRoot;
    [SerializeField] GameObject dmy_ScorpionWide;
    [SerializeField] GameObject dmy_TankBase;
    [SerializeField] GameObject dmy_TankArea;
    [SerializeField] GameObject dmy_TankPush;
    [SerializeField] GameObject dmy_ChargeLaser;
    [SerializeField] GameObject dmy_ChargeArea;
    [SerializeField] GameObject dmy_ChargeFlamethrower;
    [SerializeField] GameObject dmy_JetDash;
    [SerializeField] GameObject dmy_JetBomber;
    [SerializeField] GameObject dmy_JetKamikaze;
    [SerializeField] GameObject dmy_SpiderHeal;
    [SerializeField] GameObject dmy_SpiderHeatOrCold;
    [SerializeField] GameObject dmy_SpiderTeleport;
    [SerializeField] GameObject dmy_BasicTurret;
    [SerializeField] GameObject dmy_FlamethrowerTurret;
    [SerializeField] GameObject dmy_MorterTurret;
    [SerializeField] GameObject dmy_Boss1;
    [SerializeField] GameObject dmy_Boss2Hot;
    [SerializeField] GameObject dmy_Boss2Cold;
    [SerializeField] GameObject dmy_Boss3;
    /// <summary>
    /// The player turret dummy has no counterpart among the enemy prefabs, so code that walks both
    /// sets in step has to allow for the extra entry.
    /// </summary>
    [SerializeField] GameObject dmy_PlayerTurret;

    //CondicionOnHoverPool  en RandomEnemDummymanager
    Dictionary<string, GameObject> enemyDummiesRepresentationDictionary;

    /// <summary>
    /// Enemy icons: the 22 enemies plus uiSpr_PlayerTurret, 23 sprites, the same count as the dummy
    /// set.
    /// </summary>
    [Header("--- EnemyUISprites -------")]
    [SerializeField] Sprite uiSpr_ScorpionBase;
    [SerializeField] Sprite uiSpr_ScorpionRoot, uiSpr_ScorpionWide, uiSpr_TankShotBase, uiSpr_TankShotArea, uiSpr_TankShotPush, uiSpr_ChargeLaser, uiSpr_ChargeArea, uiSpr_ChargeFlameThrower,
                            uiSpr_JetDash, uiSpr_JetBomber, uiSpr_JetKamikaze, uiSpr_SpiderHeal, uiSpr_SpiderHeatCold, uiSpr_SpiderTeleport, uiSpr_PlayerTurret,
                            uiSpr_BasicTurret, uiSpr_FlamethrowerTurret, uiSpr_MorterTurret,
                            uiSpr_Boss1, uiSpr_Boss2Cold, uiSpr_Boss2Hot, uiSpr_Boss3;

    /// <summary>
    /// String-keyed icon map declared after the enemy icons. Its keys have to be spelled as callers
    /// spell them.
    /// </summary>
    Dictionary<string, Sprite> enemyUISpritesRepresentationDictionary;

    /// <summary>
    /// Public, so other code reads these two reward icons directly rather than through a lookup.
    /// </summary>
    [SerializeField]
    public Sprite uiSpr_eventRewardIcon, uiSpr_packRewardIcon;
    #endregion

    /// <summary>
    /// String-keyed achievement icons. Only the locked icon on the next line is public, so other
    /// code can reach it without a key.
    /// </summary>
    Dictionary<string, Sprite> achievementsSpritesRepresentationDictionary;
    [Header("--- Achievements Sprites ----------")] public Sprite uiSpr_achievement_locked;
    /// <summary>
    /// Achievement icons, one Sprite field each. A new achievement needs its own field here before
    /// it can have an icon.
    /// </summary>
    [SerializeField] Sprite uiSpr_achievement_firstRunLost, uiSpr_achievement_buyModule,
        uiSpr_achievement_acceptContract, uiSpr_achievement_completeContract, uiSpr_achievement_completeFirstAct, uiSpr_achievement_completeSecondAct,
        uiSpr_achievement_killFirstBoss, uiSpr_achievement_killSecondBoss, uiSpr_achievement_killFinalBoss, uiSpr_achievement_play5Runs,
        uiSpr_achievement_noAttackFlee, uiSpr_achievement_4Multikill, uiSpr_achievement_allMechsOverheated,
        uiSpr_achievement_finalBossEpicKill, uiSpr_achievement_shotgunAttract, uiSpr_achievement_kill50InARun,
        uiSpr_achievement_maxLevelPilot, uiSpr_achievement_maxLevelAllPilots, uiSpr_achievement_3ActiveRewards, uiSpr_achievement_thirdActNoStore,
        uiSpr_achievement_completeRunNoDeath, uiSpr_achievement_kill100, uiSpr_achievement_kill500, uiSpr_achievement_use30000CreditsStore,
        uiSpr_achievement_100000Credits,uiSpr_achievement_50Events, uiSpr_achievement_30000HeatDamage, uiSpr_achievement_cool40000,
        uiSpr_achievement_destroy100Cities, uiSpr_achievement_killAllEnemiesOnce, uiSpr_achievement_unlockAllPacks, uiSpr_achievement_unlockAllPilots,
        uiSpr_achievement_unlockAllEvents, uiSpr_achievement_unlockAllModules, uiSpr_achievement_unlockAllAchievements,
        uiSpr_achievement_walkTiles, uiSpr_achievement_unlockSomePilots, uiSpr_achievement_beatGameIgret, uiSpr_achievement_beatGameSam, uiSpr_achievement_beatGameAliyah,
        uiSpr_achievement_beatGameHayase, uiSpr_achievement_beatGameLiuMin, uiSpr_achievement_beatGameMarco, uiSpr_achievement_beatGameAda, uiSpr_achievement_beatGameNoah,
        uiSpr_achievement_beatGameSilver, uiSpr_achievement_beatGameEdi, uiSpr_achievement_beatGameIsaac, uiSpr_achievement_beatGameHidachi, uiSpr_achievement_massiveDamage,
        uiSpr_achievement_overheatEnemies, uiSpr_achievement_overheatMechs, uiSpr_achievement_completeContractsMultipleRuns, uiSpr_achievement_completeEventChain, uiSpr_achievement_adjacentEnemiesSmall,
        uiSpr_achievement_adjacentEnemiesBig, uiSpr_achievement_coolDown, uiSpr_achievement_completeThirdAct, uiSpr_achievement_killFirstBossNoDeaths, uiSpr_achievement_killSecondBossNoDeaths,
        uiSpr_achievement_doublekill, uiSpr_achievement_triplekill, uiSpr_achievement_ngpHeatUp, uiSpr_achievement_ngpShopPricesUp, uiSpr_achievement_ngpEnemyNumberUp
        , uiSpr_achievement_ngpEnemyHealthUp, uiSpr_achievement_ngpLessRepairs, uiSpr_achievement_ngpComplete3;
    #endregion


    #region PROYECTILES
    /// <summary>
    /// Projectile and effect prefabs are public and read by field name, with no lookup map. Most
    /// weapons have a projectile/hit pair, but the flamethrower has only a projectile, the laser
    /// cannon uses a line renderer, and the sword uses slash and hit.
    /// </summary>
    [Header("--- Mecha Projectiles  -----")]
    [SerializeField] public GameObject
        fx_empty, fx_smokeTEST,
        fx_atomicCannonProjectile, fx_atomicCannonHit,
        fx_atomicRepeaterProjectile, fx_atomicRepeaterHit,
        fx_atomicHeavyMGProjectile, fx_atomicHeavyMGHit,
        fx_doubleCanonProjectile, fx_doubleCanonHit,
        fx_flamethrowerProjectile,
        fx_grenadelauncherProjectile, fx_grenadelauncherHit,
        fx_machinegunProjectile, fx_machinegunHit,
        fx_misileLauncherProjectile, fx_misileLauncherHit,
        fx_protonGunProjectile, fx_protonGunHit,
        fx_railGunProjectile, fx_railGunHit,
        fx_rifleProjectileProjectile, fx_rifleHit,
        fx_shotgunProjectile, fx_shotgunHit,
        fx_sniperProjectile, fx_sniperHit,
        fx_laserCanonx4lineRenderer, fx_laserCanonx4Hit,
        fx_swordSlash, fx_swordHit,
        fx_targetRifleProjectile, fx_targetRifleHit
        ;

    /// <summary>
    /// Begin/end and projectile/hit prefabs for the ability effects, also read directly by field.
    /// </summary>
    [Space]
    [SerializeField] public GameObject fx_spaceWarperBegin, fx_spaceWarperEnd;
    [SerializeField] public GameObject fx_emergencyDronProjectile, fx_emergencyDronHit;
    [SerializeField] public GameObject fx_heatAbsorberHit;
    [SerializeField] public GameObject fx_icePiercerProjectile, fx_icePiercerHit;
    [SerializeField] public GameObject fx_propulsionGauntletBegin, fx_propulsionGauntletHit;
    [SerializeField] public GameObject fx_FireMongerProjectile, fx_FireMongerHit;
    [SerializeField] public GameObject fx_cineticPunchProjectile, fx_cineticPunchHit;
    [SerializeField] public GameObject fx_remoteTurretProjectile, fx_remoteTurretHit;
    /// <summary>
    /// Each of these ability-effect lines holds a projectile/hit pair, except the heat absorber,
    /// which has only a hit.
    /// </summary>
    [SerializeField] public GameObject fx_steelAtractorProjectile, fx_steelAtractorHit;

    #endregion



    #region Enemy_PROYECTILES
    /// <summary>
    /// Enemy effect prefabs. Only some enemies have a hit prefab: the scorpions, chargers and jet
    /// dash list a projectile alone.
    /// </summary>
    [Space]
    [Header("--- Enemy Projectiles  -------")]
    [SerializeField] public GameObject
    fx_scorpionProjectile,
    fx_scorpionRootProjectile,
    fx_scorpionWideProjectile,
    fx_tankProjectile,fx_tankHit,
    fx_tankAreaProjectile, fx_tankAreaHit,
    fx_tankPushProjectile, fx_tankPushHit,
    fx_ChargerLineProjectile,
    fx_ChargerAreaProjectile,
    fx_ChargerFlamethrowerProjectile,
    fx_JetdashProjectile,
    fx_JetbomberProjectile,
    fx_JetbomberHit,
    fx_JetKamikazeProjectile,
    fx_JetKamikazeHit,
    fx_SpiderHealProjectile, fx_SpiderHealHit,
    fx_SpiderHeatColdProjectile, fx_SpiderHeatColdHit,
    fx_SpiderTeleportProjectile, fx_SpiderTeleportHit;

    #endregion

    #region BOSSES_FX

    /// <summary>
    /// Boss effects. Many abilities come as base and "Upgraded" pairs, so an upgraded variant left
    /// unassigned is null even while its base field is set.
    /// </summary>
    [Header("--- Bosses Projectiles  -------")]
    [SerializeField] public GameObject
    fx_boss1CannonProjectile,
    fx_boss1CannonHit,
    fx_boss1Laser,
    fx_boss1LaserUpgraded,
    fx_boss1LaserHit,
    fx_boss1ChangePhase,
    fx_boss2ColdPierceShotProjectileUpgraded,
    fx_boss2ColdPierceShotHitUpgraded,
    fx_boss2ColdPierceShotProjectile,
    fx_boss2ColdPierceShotHit,
    fx_boss2ColdStab,
    fx_boss2ColdStabUpgraded,
    fx_boss2ColdDrift,
    fx_boss2ColdChangePhase,
    fx_boss2ColdNova,
    fx_boss2HotFlamethrower,
    fx_boss2HotFlamethrowerUpgraded,
    fx_boss2HotBarrageFireShotProjectile,
    fx_boss2HotBarrageFireShotHit,
    fx_boss2HotBarrageIceShotProjectileUpgraded,
    fx_boss2HotBarrageIceShotHitUpgraded,
    fx_boss2HotNova,
    fx_boss2HotChangePhase,
    fx_boss3NormalTurretProjectile,
    fx_boss3NormalTurretHit,
    fx_boss3FlamethrowerTurret,
    fx_boss3MortarTurretProjectile,
    fx_boss3MortarTurretHit,
    fx_boss3Teleport,
    fx_boss3LungeHit,
    fx_boss3LungeHitUpgraded,
    fx_boss3BlasterProjectile,
    fx_boss3BlasterProjectileUpgraded,
    fx_boss3BlasterHit,
    fx_boss3BlasterHitUpgraded,
    fx_boss3FirePillarsHit,
    fx_boss3FirePillarsHitUpgraded,
    fx_boss3CruiseMissileProjectile,
    fx_boss3CruiseMissileProjectileUpgraded,
    fx_boss3CruiseMissileHit,
    fx_boss3CruiseMissileHitUpgraded,
    fx_boss3OrbitalSatellite,
    fx_boss3OrbitalSatelliteUpgraded,
    fx_boss3ChangePhase;

    #endregion

    #region FX

    /// <summary>
    /// General effects such as death, destruction, healing, overheat, invincibility, rooting and
    /// cooling, read by field.
    /// </summary>
    [Header("------ FX ----------")]
    [SerializeField]
    public GameObject fx_rbtDeath;
    /// <summary>
    /// The death effects for mechs, objectives and buildings are separate prefabs from fx_rbtDeath
    /// above, and the decals on the following lines are separate again.
    /// </summary>
    [SerializeField]
    public GameObject fx_mechDeath,fx_objectiveDeath,fx_buildingDestroyed,fx_mechExpPostPro,fx_healed,fx_overheatedMecha,fx_overheatedEnemy,
    fx_overheatedPostPro,
    fx_invincibility,
    fx_invincibilityBoss,
    fx_characterRooted,
    fx_coolingCharacter;//posiblemente este sea un combat UI
    [Space]
    [SerializeField] public GameObject //ChargeAttackFX
     fx_overheatedChargeAttack;
    [Space]
    [SerializeField] public GameObject fx_expDecal,fx_mexpDecal;

    /// <summary>
    /// Overheat "katapun" effects, one per enemy family and one per boss. Boss 2 has separate COLD
    /// and HOT fields.
    /// </summary>
    [Space]
    [Header("------ FX KATAPUN OVERHEAT ENEMIGOS ----------")]
    [SerializeField] public GameObject fx_katapunScorpion,fx_katapunTank,fx_katapunJet,fx_katapunCharger,fx_katapunSpider,fx_katapunBoss1,fx_katapunBoss2COLD,fx_katapunBoss2HOT
    ,fx_katapunBoss3;
    #endregion

    #region POST_EFFECTS_BIOMES

    /// <summary>
    /// VolumeProfile assets for the post-process Volume from UnityEngine.Rendering. Four biome
    /// profiles plus two non-biome ones: initial-equipment blur and the menu default.
    /// </summary>
    [Header("--- POST & PARTICLES BIOME ----------")]
    [SerializeField] VolumeProfile snowPostPro;
    /// <summary>
    /// Fog, floor-background plane and ambient-particle objects come per biome (snow, desert,
    /// grass, lava). Ambient particles also have a fifth, menu-only variant.
    /// </summary>
    [SerializeField] VolumeProfile desertPostPro,grassPostPro,lavaPostPro,initialEquipmentBlurPostPro,menuDefaultPostPro;
    //Seleccionar entre los diferents get fog, el unico que sera activo.,  GameObject fog y GameObject PLANE
    [SerializeField] GameObject snowFog, desertFog, grassFog, lavaFog, snowPlaneFloorBackgroundF,
        deseretPlaneFloorBackgroundF, grassPlaneFloorBackgroundF, lavaPlaneFloorBackgroundF, particlesAmbientSnow, particlesAmbientDesert,
        particlesAmbientGrass, particlesAmbientLava, particlesAmbientMenu;

    #endregion
    #region TILES_GENERICO
    /// <summary>
    /// One generic tile prefab shared by all biomes, separate from the per-biome dictionaries
    /// below.
    /// </summary>
    [Header("--- GENERAL BIOME ----------")]
    [SerializeField] public GameObject genericTilePrefab;

    /// <summary>
    /// The field initializer of 15 only sets the value a newly added component starts with. Once
    /// the component is saved, the serialized Inspector value replaces it at load, so changing this
    /// number in code does not change scenes or prefabs that already exist.
    /// </summary>
    [SerializeField] public int probabilityOfDecorationAppearance = 15;
    #region TILE_选择
    //tileRepresentationDictionary
    // CONDICION_SPRITE_BIOME
    Dictionary<string, List<GameObject>> tileSnowRepresentationDictionary, decorationSnowRepresentationDictionary, obstaclesSnowRepresentationDictionary,
        destroyableObstaclesSnowRepresentationDictionary;
    /// <summary>
    /// Four biomes by four categories (tiles, decorations, obstacles, destroyable obstacles) make
    /// sixteen maps, each from a string key to a list of prefab candidates.
    /// </summary>
    Dictionary<string, List<GameObject>> tileDesertRepresentationDictionary, decorationDesertRepresentationDictionary,
        obstaclesDesertRepresentationDictionary, destroyableObstaclesDesertRepresentationDictionary;
    Dictionary<string, List<GameObject>> tileGrassRepresentationDictionary, decorationGrassRepresentationDictionary,
        obstaclesGrassRepresentationDictionary, destroyableObstaclesGrassRepresentationDictionary;
    Dictionary<string, List<GameObject>> tileLavaRepresentationDictionary, decorationLavaRepresentationDictionary,
        obstaclesLavaRepresentationDictionary, destroyableObstaclesLavaRepresentationDictionary;
    #endregion
    #region LANDMARKS
    /// <summary>
    /// A single landmark prefab, with a string-keyed map declared after it.
    /// </summary>
    [Header("--- LANDMARKS---------")]
    [SerializeField] private GameObject landMarkStadium;
    /// <summary>
    /// String-keyed landmark map. Only the stadium has a field, so any other key has no prefab
    /// behind it.
    /// </summary>
    Dictionary<string, GameObject> landmarkRepresentationDictionary;
    #endregion

    #endregion

    /// <summary>
    /// Six special-tile prefabs (fire, ice, health pack, enemy instantiator, beacon, turret), with
    /// one string-keyed map after them.
    /// </summary>
    [Header("--- SPECIAL TILES ----------")]
    [SerializeField] GameObject tileFireEffect;
    [SerializeField] GameObject tileIceEffect, tileHealthPackEffect, tileEnemyInstantiator, tileInstantiatorBeacon, tileTurret;
    //CONDICION_SPRITE_BIOME
    Dictionary<string, GameObject> specialTilesRepresentationDictionary;

    /// <summary>
    /// Three objective tiles, one each for destroy, defend and flee.
    /// </summary>
    [Header("--- OBJECTIVE TILES ----------")]
    [SerializeField] GameObject playerDestroyObjectiveTile;
    [SerializeField] GameObject playerDefendObjectiveTile;
    [SerializeField] GameObject playerFleeObjectiveTile;

    /// <summary>
    /// Keyed by RunNodeTypeCombat.ObjectiveType rather than a string. An enum member with no entry
    /// here makes the indexer throw KeyNotFoundException.
    /// </summary>
    Dictionary<RunNodeTypeCombat.ObjectiveType, GameObject> objectivesTilesRepresentationDictionary;

    /// <summary>
    /// UI sprites for tile states. The defend-objective sprite is public and read directly, while
    /// the attack-objective sprite is private.
    /// </summary>
    [Header("UI Tiles Sprites")]
    [SerializeField] Sprite uiSprDestroyableObstacle;
    [SerializeField] Sprite uiSprTileFire, uiSprTileIce, uiSprTileHealthPack, uiSprInstantiatorBeacon, uiSprLevelObjectiveAttack;
    public Sprite uiSprLevelObjectiveDefend;

    /// <summary>
    /// Action and biome icons. The biome icons are snow, desert and acid, so they don't line up
    /// one-to-one with the four biome profiles above.
    /// </summary>
    [Header("UI Sprites")]
    [SerializeField] Sprite uiSprMoveAction, uiSprAttackAction, uiSprCoolingAction, uiSprBiomeSnow, uiSprBiomeDesert, uiSprBiomeAcid;

    public Sprite uiSprRootedEffectNoAction,uiSprEventIcon,uiSprStoreIcon;

    /// <summary>
    /// Type icons for primary weapon, special ability and core modules.
    /// </summary>
    [Header("ModuleType Sprites")]
    public Sprite uiSprPrimaryWeaponModuleIconType, uiSprSpecialAbilityModuleIconType, uiSprCoreModuleIconType;
    /// <summary>
    /// Six square frames: red, green and violet, each in a highlighted and a plain version.
    /// </summary>
    public Sprite uiSprSquareModuleRedHighlight, uiSprSquareModuleGreenHighlight, uiSprSquareModuleVioletHighlight,uiSprSquareModuleRed,
    uiSprSquareModuleGreen,uiSprSquareModuleViolet;
    /// <summary>
    /// The rangeAndImpact List sits apart from the two enum-keyed sprite maps. A List is read by
    /// position, so for any index-based reader the order set in the Inspector carries meaning.
    /// </summary>
    [Space]

    [Header("RangeAndImpact")]
    [SerializeField] List<Sprite> rangeAndImpact;


    /// <summary>
    /// Small pilot portraits: one generic sprite plus twelve named pilots. The big, locked-small
    /// and locked-big sets below repeat the same twelve, so a new pilot needs four sprites.
    /// </summary>
    [Space]
    [Header("PilotsSmallImage")]
    [SerializeField] Sprite uiSprPilotGeneric;
    [SerializeField] Sprite uiSprPilotSamJehuty,uiSprPilotIgret,uiSprPilotMarcoAznable,uiSprPilotAaliyah,uiSprPilotNoahBaker,uiSprPilotLiuMin,
        uiSprPilotADA,uiSprPilotSilverDingo,uiSprPilotHayase,uiSprPilotEdiAsaju,uiSprPilotIsaacInder,uiSprPilotHidachi;

    [Space]
    [Header("PilotsBigImage")]
    [SerializeField] Sprite uiSprPilotGenericBig;
    [SerializeField] Sprite uiSprPilotSamJehutyBig, uiSprPilotIgretBig, uiSprPilotMarcoAznableBig, uiSprPilotAaliyahBig, uiSprPilotNoahBakerBig,
        uiSprPilotLiuMinBig, uiSprPilotADABig, uiSprPilotSilverDingoBig, uiSprPilotHayaseBig, uiSprPilotEdiAsajuBig,
        uiSprPilotIsaacInderBig, uiSprPilotHidachiBig;

    [Space]
    [Header("PilotsLockedSmallImage")]
    [SerializeField] Sprite uiSprLockedPilotGeneric;
    [SerializeField] Sprite uiSprLockedPilotSamJehuty, uiSprLockedPilotIgret, uiSprLockedPilotMarcoAznable, uiSprLockedPilotAaliyah, uiSprLockedPilotNoahBaker,
        uiSprLockedPilotLiuMin, uiSprLockedPilotADA, uiSprLockedPilotSilverDingo, uiSprLockedPilotHayase, uiSprLockedPilotEdiAsaju,
        uiSprLockedPilotIsaacInder, uiSprLockedPilotHidachi;

    /// <summary>
    /// String-keyed map for the locked small portraits, one of three pilot portrait maps along with
    /// UIBigLockedPilotsSpritesRepresentationDictionary and
    /// UIPilotsSpritesRepresentationDictionary.
    /// </summary>
    Dictionary<string, Sprite> UILockedPilotsSpritesRepresentationDictionary;
    [Space]
    [Header("PilotsLockedBigImage")]
    [SerializeField] Sprite uiSprBigLockedPilotGeneric;
    [SerializeField] Sprite uiSprBigLockedPilotSamJehuty, uiSprBigLockedPilotIgret, uiSprBigLockedPilotMarcoAznable, uiSprBigLockedPilotAaliyah, uiSprBigLockedPilotNoahBaker,
        uiSprBigLockedPilotLiuMin, uiSprBigLockedPilotADA, uiSprBigLockedPilotSilverDingo, uiSprBigLockedPilotHayase, uiSprBigLockedPilotEdiAsaju,
        uiSprBigLockedPilotIsaacInder, uiSprBigLockedPilotHidachi;
    /// <summary>
    /// Locked big portraits map. Its keys have to match the ones used by the other pilot maps for
    /// the same pilot.
    /// </summary>
    Dictionary<string, Sprite> UIBigLockedPilotsSpritesRepresentationDictionary;

    /// <summary>
    /// Thirteen upgrade icons follow, then five NG+ modifier icons, with
    /// UISpritesRepresentationDictionary declared after them.
    /// </summary>
    [Space]
    [Header("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA")]
    [SerializeField] Sprite ui_Spr_Upg_Icon_MoreHealth;
    [SerializeField] Sprite ui_Spr_Upg_Icon_MoreDamage;
    [SerializeField] Sprite ui_Spr_Upg_Icon_MoreActionPoints;
    [SerializeField] Sprite ui_Spr_Upg_Icon_UpgradedModule;
    [SerializeField] Sprite ui_Spr_Upg_Icon_InitialCurrency;
    [SerializeField] Sprite ui_Spr_Upg_Icon_UpgradedModulesReward;
    [SerializeField] Sprite ui_Spr_Upg_Icon_ShopSales;
    [SerializeField] Sprite ui_Spr_Upg_Icon_CombatEndRepair;
    [SerializeField] Sprite ui_Spr_Upg_Icon_CurrencyReward;
    [SerializeField] Sprite ui_Spr_Upg_Icon_PilotEjection;
    [SerializeField] Sprite ui_Spr_Upg_Icon_RandomAttackRoot;
    [SerializeField] Sprite ui_Spr_Upg_Icon_Initial_Random_Stunt;
    [SerializeField] Sprite ui_Spr_Upg_Icon_Movement_Cost_Less_AP;



    /// <summary>
    /// NG+ modifier icons: double heat, higher prices, more enemies, extra health and less health
    /// repaired.
    /// </summary>
    [SerializeField] Sprite ui_Spr_Ngp_Icon_ModifierDoubleHeat;
    [SerializeField] Sprite ui_Spr_Ngp_Icon_HigherPrices;
    [SerializeField] Sprite ui_Spr_Ngp_Icon_MoreEnemies;
    [SerializeField] Sprite ui_Spr_Ngp_Icon_ExtraHealth;
    [SerializeField] Sprite ui_Spr_Ngp_Icon_LessHealthRepaired;

    /// <summary>
    /// String-keyed map for UI icons, placed after the upgrade and NG+ icon fields.
    /// </summary>
    Dictionary<string, Sprite> UISpritesRepresentationDictionary;

    /// <summary>
    /// String-keyed pilot portrait map, declared away from the pilot portrait fields.
    /// </summary>
    Dictionary<string, Sprite> UIPilotsSpritesRepresentationDictionary;
    #region OTROS 
    /// <summary>
    /// Public store icons for healing and selling a module, read directly by other code.
    /// </summary>
    [SerializeField]
    public Sprite ui_Spr_store_healIcon, ui_Spr_store_SellModule;


    #endregion
    #region CONTROLES
    /// <summary>
    /// A single controller sprite for camera movement. The keyboard and mouse counterparts follow
    /// under the tutorial header.
    /// </summary>
    [Header("Xbox Controls sprites")]
    public Sprite
    ui_Spr_Tut_CameraMovement_moveInput;
    #region TUTORIAL
    /// <summary>
    /// Keyboard and mouse prompt sprites for the tutorial. These are public fields, so a caller
    /// picks one by field name, with no lookup map.
    /// </summary>
    [Header("Iconos de teclas temporales para tutorial")]
    public Sprite
    ui_Spr_Tut_CameraMovement_WASD,
    ui_Spr_Tut_CameraMovement_QE,
    ui_Spr_Tut_CameraMovement_MouseWheel,

    ui_Spr_Tut_CameraMovement_LeftClick,
    ui_Spr_Tut_CameraMovement_RightClick,
    ui_Spr_Tut_CameraMovement_TAB,

    ui_Spr_Tut_CameraMovement_2,
    ui_Spr_Tut_CameraMovement_Space;
    #endregion
    #endregion

}
