/*
 * Declares, for one part of the pool component, the assets and lookup data that level-building
 * code reads. It covers per-biome prefab lists filled in the Inspector, planet prefab lists for
 * the run map, and biome-keyed maps for post-processing, fog, floor backgrounds and ambient
 * particles. It also holds runtime lists of level names grouped by act and objective. No methods
 * appear here; it is all state. Serialized lists come from the scene or prefab, while the
 * dictionaries and the [NonSerialized] lists are not saved by Unity and start empty, holding data
 * only once code adds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public partial class RepresentationPool : MonoBehaviour
{
    /// <summary>
    /// Stores and serves different useful lists and dictionaries to be accessed in various basic levels scripts
    /// </summary>
    public List<Sprite> Portrait_Backgrounds = new List<Sprite>();
    
    /// <summary>
    /// Header only labels a group in the Inspector and changes nothing at runtime. Each list starts
    /// as an empty list, so an unassigned list yields zero entries rather than null.
    /// </summary>
    [Header("--- RunMapPlanets ----------")]
    [SerializeField] private List<GameObject> planet_IceList = new List<GameObject>();
    [SerializeField] private List<GameObject> planet_DesertList = new List<GameObject>();
    [SerializeField] private List<GameObject> planet_EarthList = new List<GameObject>();
    [SerializeField] private List<GameObject> planet_LavaList = new List<GameObject>();
    
    [SerializeField] private List<GameObject> planet_AsteroidsList = new List<GameObject>();
    /// <summary>
    /// Only the asteroid, nebula and store planets have a separate locked list; the ice, desert,
    /// earth, lava and boss lists have no locked counterpart.
    /// </summary>
    [SerializeField] private List<GameObject> planet_AsteroidsLockedList = new List<GameObject>();

    [SerializeField] private List<GameObject> planet_NebulaList = new List<GameObject>();
    [SerializeField] private List<GameObject> planet_NebulaLockedList = new List<GameObject>();

    [SerializeField] private List<GameObject> planet_StoreList = new List<GameObject>();
    [SerializeField] private List<GameObject> planet_StoreLockedList = new List<GameObject>();
    
    [SerializeField] private List<GameObject> planet_BossList = new List<GameObject>();


    /// <summary>
    /// Unity stores enum fields as their integer value, so inserting or reordering members changes
    /// what saved data and Inspector settings mean: Snow is 0, Asteroids 5 and Default 7. Appending
    /// new members after Default keeps existing values intact.
    /// </summary>
    public enum BiomeType
    {
        Snow,
        Desert,
        Acid,
        Lava,
        InitialEquipment,
        Asteroids,
        Nebula,
        /// <summary>
        /// Default is the last member (7), not the value of default(BiomeType), which is Snow (0);
        /// a BiomeType field that was never set reads Snow.
        /// </summary>
        Default
    }
    
    /// <summary>
    /// Unity does not serialize Dictionary, so these four maps can't be filled from the Inspector
    /// and begin empty. Reading a biome that hasn't been added through the indexer throws
    /// KeyNotFoundException, while TryGetValue returns false instead.
    /// </summary>
    private Dictionary<BiomeType, VolumeProfile> volumePostPro = new Dictionary<BiomeType, VolumeProfile>();
    private Dictionary<BiomeType, GameObject> fogDictionary = new Dictionary<BiomeType, GameObject>();
    private Dictionary<BiomeType, GameObject> planeFloorBackgroundDictionary = new Dictionary<BiomeType, GameObject>();
    private Dictionary<BiomeType, GameObject> particleAmbient = new Dictionary<BiomeType, GameObject>();
    
    /// <summary>
    /// This field has no Header of its own, so the Inspector shows it inside the RunMapPlanets
    /// group that started above, until the next Header.
    /// </summary>
    [SerializeField] private List<GameObject> decorationDebris = new List<GameObject>();

    
    /// <summary>
    /// Each biome block repeats the same roles: ground and asphalt tiles, decorations for each,
    /// road and highway pieces, mountain-range pieces (two straights, starts in four directions and
    /// four corners), obstacles, and destroyable obstacles in one plain list plus three asphalt
    /// tiers. Each block ends with one extra tile list. The Snow block declares its straight pieces
    /// before the starts while the other blocks put them after; field order only affects Inspector
    /// layout.
    /// </summary>
    [Header("--- SNOW BIOME ----------")]
    [SerializeField] private List<GameObject> tileSnowListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> tileSnowyAsphaltListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationSnowyAsphalt = new List<GameObject>();
    
    [SerializeField] private List<GameObject> streetRoadBetweenDestObsSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayStraightSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayCornerSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightHorizontalSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightVerticalSnow = new List<GameObject>();
    
    [SerializeField] private List<GameObject> mountaintRangeStartingUpSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingRightSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingDownSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingLeftSnow = new List<GameObject>();

    [SerializeField] private List<GameObject> mountaintRangeCornerUpLeftSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpRightSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownLeftSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownRightSnow = new List<GameObject>();
    
    [SerializeField] private List<GameObject> obstacleSnow = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleSnowyAsphalt = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleSnow = new List<GameObject>();
    /// <summary>
    /// The three tiers exist only for destroyable asphalt obstacles; the plain ground variant has a
    /// single list.
    /// </summary>
    [SerializeField] private List<GameObject> destroyableObstacleSnowyAsphaltTier1 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleSnowyAsphaltTier2 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleSnowyAsphaltTier3 = new List<GameObject>();

    /// <summary>
    /// Each biome ends with one extra tile list of its own: ice water here, hole for desert, water
    /// for grass and lava for lava.
    /// </summary>
    [SerializeField] private List<GameObject> tileIceWater = new List<GameObject>();

    [Header("--- DESERT BIOME ----------")]
    [SerializeField] private List<GameObject> tileDesertListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> tileDesertAsphaltListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationDesertAsphalt = new List<GameObject>();
    
    [SerializeField] private List<GameObject> streetRoadBetweenDestObsDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayStraightDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayCornerDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingUpDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingRightDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingDownDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingLeftDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightVerticalDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightHorizontalDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpLeftDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpRightDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownLeftDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownRightDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleDesertAsphalt = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleDesert = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleDesertAsphaltTier1 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleDesertAsphaltTier2 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleDesertAsphaltTier3 = new List<GameObject>();
    
    [SerializeField] private List<GameObject> tileDesertHole = new List<GameObject>();

    /// <summary>
    /// Same fields in the same order as the desert block.
    /// </summary>
    [Header("--- GRASS BIOME ----------")]
    [SerializeField] private List<GameObject> tileGrassListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> tileGrassAsphaltListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationGrassAsphalt = new List<GameObject>();
    
    [SerializeField] private List<GameObject> streetRoadBetweenDestObsGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayStraightGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayCornerGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingUpGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingRightGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingDownGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingLeftGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightVerticalGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightHorizontalGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpLeftGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpRightGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownLeftGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownRightGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleGrassAsphalt = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleGrass = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleGrassAsphaltTier1 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleGrassAsphaltTier2 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleGrassAsphaltTier3 = new List<GameObject>();
    
    [SerializeField] private List<GameObject> tileWater = new List<GameObject>();

    /// <summary>
    /// Same field order as the desert and grass blocks. tileLavaListPref holds the ground tiles,
    /// while tileLava at the end is the biome's extra tile list.
    /// </summary>
    [Header("--- LAVA BIOME ----------")]
    [SerializeField] private List<GameObject> tileLavaListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> tileLavaAsphaltListPref = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationLava = new List<GameObject>();
    [SerializeField] private List<GameObject> decorationLavaAsphalt = new List<GameObject>();
    
    [SerializeField] private List<GameObject> streetRoadBetweenDestObsLava = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayStraightLava = new List<GameObject>();
    [SerializeField] private List<GameObject> highwayCornerLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingUpLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingRightLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingDownLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStartingLeftLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightVerticalLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeStraightHorizontalLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpLeftLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerUpRightLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownLeftLava = new List<GameObject>();
    [SerializeField] private List<GameObject> mountaintRangeCornerDownRightLava = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleLava = new List<GameObject>();
    [SerializeField] private List<GameObject> obstacleLavaAsphalt = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleLava = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleLavaAsphaltTier1 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleLavaAsphaltTier2 = new List<GameObject>();
    [SerializeField] private List<GameObject> destroyableObstacleLavaAsphaltTier3 = new List<GameObject>();

    [SerializeField] private List<GameObject> tileLava = new List<GameObject>();


    /// <summary>
    /// ImpactType and RangeType share member names but not positions. ONE_TILE is 0 here and 2 in
    /// RangeType, and LINE is 1 here and 0 there, so an integer cast from one to the other lands on
    /// a different member; converting by name keeps the meaning.
    /// </summary>
    public enum ImpactType
    {
        ONE_TILE,
        LINE,
        CROSS,
        X_SHAPE,
        DIAMOND,
        THREE_TILES,
        CONE,
        /// <summary>
        /// EMPTY is the last member (7), not the default; an ImpactType that was never set reads
        /// ONE_TILE (0).
        /// </summary>
        EMPTY
    };

    public enum RangeType
    {
        LINE,
        DIAMOND,
        ONE_TILE,
        ONLY_EVEN,
        /// <summary>
        /// EMPTY is 4; a RangeType that was never set reads LINE (0).
        /// </summary>
        EMPTY
    };

    /// <summary>
    /// None is 0, so a field of this type that was never assigned reads None.
    /// </summary>
    public enum CurrentMechaColor
    {
        None,
        Red,
        Yellow,
        Blue,
        Green,
        Orange,
        LightBlue,
        BlackGolden,
        WhiteRed,
        FullGold,
        Eva01,
        JungleCamouflage,
        DesertCamouflage,
        SnowCamouflage,
        Police
    }

    /// <summary>
    /// [NonSerialized] keeps Unity from saving or loading these lists and [HideInInspector] keeps
    /// them out of the Inspector. They start empty each time the component is created and hold only
    /// what code adds during play.
    /// </summary>
    [NonSerialized] [HideInInspector] public List<List<string>> bossesLevels = new List<List<string>>();
    [NonSerialized] [HideInInspector] public List<string> boss1Levels = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> boss2Levels = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> boss3Levels = new List<string>();

    /// <summary>
    /// Twelve lists, one for each objective kind (destroy all enemies, defend, destroy objective,
    /// flee) in each of acts 1 to 3; all begin empty.
    /// </summary>
    [NonSerialized] [HideInInspector] public List<string> destroyAllEnemiesLevelsAct1 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> destroyAllEnemiesLevelsAct2 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> destroyAllEnemiesLevelsAct3 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> defendLevelsAct1 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> defendLevelsAct2 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> defendLevelsAct3 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> destroyObjectiveLevelsAct1 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> destroyObjectiveLevelsAct2 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> destroyObjectiveLevelsAct3 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> fleeObjectiveLevelsAct1 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> fleeObjectiveLevelsAct2 = new List<string>();
    [NonSerialized] [HideInInspector] public List<string> fleeObjectiveLevelsAct3 = new List<string>();

    /// <summary>
    /// This field has no [NonSerialized], but Unity cannot serialize Dictionary anyway, so it also
    /// starts empty. Add with a key already present throws ArgumentException, while assigning
    /// through the indexer overwrites the entry.
    /// </summary>
    [HideInInspector] public Dictionary<string, StoreContractEntity> allStoreContractsInGame = new Dictionary<string, StoreContractEntity>();
}
