/*
 * Defines the SpaceWarper ability module. A PushCharacterCommand built from the attacker, the
 * selected tile and the module range moves along a straight line, and the tile one step past the
 * end of that line takes the hit. GetWeaponImpactAreaCommand traces the line with the tile manager
 * and uses DamageTilePosition to find the position just past its last tile. It returns null when
 * no tile exists there. GetCommandAttacks treats that null as a miss: it still plays the shared
 * sequence, then either damages the impact tile with a bonus that grows with distance, or only
 * adds heat to the attacker.
 */
using System.Collections.Generic;
using System.Linq;
using Modules.Commands;
using UnityEngine;
 
namespace Modules {
 public class

SpaceWarperAbilityEntity

:

AttackModuleEntity

{
 public static readonly

AttackModuleData

DATA =
 new

AttackModuleData

(
  _ID,
  "SA_SpaceWarper_name",
  "SA_SpaceWarper_description",
  AttackModuleType
 .
  Ability
 ,
 RepresentationPool
 .
 RangeType
 .
 LINE
 ,
 RepresentationPool
 .
 ImpactType
 .
 ONE_TILE
 );

 public const float

BASE_PROJECTILE_VELOCITY

 =
 2f;
 /// <summary>
 /// Read once in the constructor; it scales damage per tile of distance in GetCommandAttacks.
 /// </summary>
 readonly float _bonusDamagePerTileDistance;

 public static
 string

_ID

 =>
 "mod_Dash"
 ;

 private

SpaceWarperAbilityEntity

(
)
  : base (
 DATA
 ,
 BASE_PROJECTILE_VELOCITY
 ) {
  // Looked up after the base constructor has run, keyed by ID followed by moduleLevel as text,
  // column 11, and stored as a float without rounding.
  _bonusDamagePerTileDistance
  =
  ExcelCSVParser
  .
  RetrieveValueFromStatDictionary
  (
   TemporalSingleton
   <
   MasterController
   >
   .
   Instance
   .
   enemiesWeaponsSADictionary
   ,
   ID +
   moduleLevel
    .
    ToString
    (
     )
   ,
   11
   );
 } // Constructor

 public static
 AttackModuleEntity

New

(
) {
  return new

SpaceWarperAbilityEntity

(
 );
 } // New

 public override
 MovementTrail

GetAttackEffectAnimation

(
) {
  // Returns no trail object; nothing in this class calls it.
  return new

NoTrail

(
 );

 } // GetAttackEffectAnimation

 public override
 Command

GetWeaponImpactAreaCommand

(
  Characters
 .
 CharacterBehaviour

 attacker
 ,

 Vector2Int

 selectedTilePosition
 ) {
  TileManagerEntity

 tileManagerEntity
  =
  attacker
  .
  currentLevelReferences
  .
  currentTileManager
  .
  myEntity

 ;
  TileBehaviour

 playerTile
  =
  tileManagerEntity
  .
  GetTileInPosition
  (
   attacker
    .
    MyCharacterEntity
    .
    currentCharacterInfo
    .
    GetCharacterPosition
    (
     )
   );

  TileBehaviour

 previewedTile
  =
  tileManagerEntity
  .
  GetTileInPosition
  (
   selectedTilePosition
   );

  // The tiles on the line from the attacker's tile toward the selected tile, limited by
  // currentModuleStats.range. Only the last one is used below.
  List
 <
 TileBehaviour
 >

 hitTiles
  =
  tileManagerEntity
  .
  CalculateTilesInLine
  (
   playerTile
   ,
   previewedTile
   ,
   currentModuleStats
    .
    range
   ,
   true
   ,
   false
   ,
   false
   ,
   false
   ,
   false
   ,
   false
   );

  // DamageTilePosition steps one tile past the line's last tile. An area is built only if the tile
  // manager has a tile at that position, so a position with no tile yields null.
  Vector2Int

  damageTilePosition
  =
  DamageTilePosition
  (
   attacker
     .
     MyCharacterEntity
     .
     currentCharacterInfo
     .
     GetCharacterPosition
  (
  ), hitTiles[hitTiles.Count - 1]
    .
    myEntity
    .
    GetTileCoordinates
    (
     )); if (tileManagerEntity.GetTileInPosition(damageTilePosition) != null)
 return new

RadiusCommand

(
  0
  ,
  attacker
  ,
  damageTilePosition
  ,
  0
  ,
  false
  ,
  true
  ,
  true
  );

    return null;

  } // GetWeaponImpactAreaCommand

  public override
  List
  <
  Command
  >

  GetCommandAttacks
  (
    Characters
    .
    CharacterBehaviour

    attacker
    ,

    Vector2Int

    selectedTilePosition
    ) {
    int

    heatToAdd
    =
    Mathf
    .
    RoundToInt
    (

     HeatToAddToTarget
     *
     Characters
     .
     CharacterEntity
     .
     GetBiomeHeatMultiplier
     (
      attacker
       .
       currentLevelReferences
       .
       currentTileManager
       .
       currentBiomeMap
      )
    );

    // This can be null when no tile lies past the line, which is why PeekGizmo is only called
    // after the check below.
    Command

    this_ImpactArea
    =
    GetWeaponImpactAreaCommand
    (
     attacker
     ,
     selectedTilePosition
    );

    List
    <
    TileBehaviour
    >

    affectedTiles
    =
    new

    List
    <
    TileBehaviour
    >

    (
     );

    // Stays null unless the impact area exists and returned at least one tile. This single value
    // picks the hit or miss branch at the end.
    TileBehaviour

    damageTile
    =
    null;

    if (this_ImpactArea != null)
 {
      affectedTiles
       =
       this_ImpactArea
       .
       PeekGizmo
       (
        );

      if (affectedTiles.Count > 0)
       damageTile
        =
        affectedTiles[affectedTiles.Count - 1];

    }

    // Distances run from the attacker to the selected tile, not to the impact tile one step beyond
    // it.
    float

    xDistance
    =
    Mathf
    .
    Abs
    (
     attacker
      .
      MyCharacterEntity
      .
      currentCharacterInfo
      .
      GetCharacterPosition
      (
       )
      .
      x
     -
     selectedTilePosition
      .
      x
    );

    float

    yDistance
    =
    Mathf
    .
    Abs
    (
     attacker
      .
      MyCharacterEntity
      .
      currentCharacterInfo
      .
      GetCharacterPosition
      (
       )
      .
      y
     -
     selectedTilePosition
      .
      y
    );

    float

    tileDistance
    =
    0;

    // The x distance wins whenever it is non-zero; otherwise the y distance is used. For a move
    // along one axis, this is the number of tiles between the attacker and the target.
    if (xDistance > 0)
 {
      tileDistance
       =
       xDistance;
    }
    else {
      tileDistance
       =
       yDistance;
    }

    // A multiplier on the attacker's damage. With 0.1 per tile and a distance of 3 it is 1.3, so a
    // damage of 7 gives 9.1, which CeilToInt rounds up to 10.
    float

    bonusDamageAmount
    =
    1
    +
    (
     this
      .
      _bonusDamagePerTileDistance
     *
     tileDistance
    );

    // The shared part plays for hit and miss alike and ends with the push and a screen shake. Its
    // first paint covers affectedTiles, which is empty on a miss. On a hit, Concat appends:
    // unpaint, bonus damage, area heat, the end effect at damageTile, rooting and invincibility
    // removal. On a miss it appends only an unpaint and the attacker's own attack heat added to
    // the attacker. ToList makes the result a List.
    return new

List

<
 Command
 >() {
  // Paint tile as marked position
  new

  PaintTilesToAttackEnemiesCommand

  (
   0.25f
   ,
   affectedTiles
   ,
   true
  ),
  // Look at selected tile
  new

  RotateCharacterCommand

  (
   0
   ,
   attacker
   ,
   selectedTilePosition
  ),
  // If overheated, instantiate a FX

  attacker
   .
   MyCharacterEntity
   .
   IsOverheatedInPreview
    ?

   (
    Command
   )
   new

   CommandInstantiateFX

   (
    0.1f
    ,
    attacker
     .
     ActiveModuleProyectileSpawnTransform
    ,
    RepresentationPool
     .
     instance
     .
     fx_overheatedChargeAttack
    ,
    attacker
     .
     ActiveModuleProyectileSpawnTransform
     .
     position
    ,
    attacker
     .
     ActiveModuleProyectileSpawnTransform
     .
     rotation
   )

    :

   (
    Command
   )
   new

   CommandWait

   (
    0.2f
   ),

  // Play a sound

  new

  PlaySoundCommand

  (
   0
   ,
   "modSP_Space Warper_sound"
   ,
   false
  ),

  // Shake camera the character
  new

  CommandScreenShake

  (
   0f
   ,
   1f
   ,
   0.07f
   ,
   50f
   ,
   false
   ,
   attacker
    .
    currentLevelReferences
    .
    currentCameraBehaviour
  ),

  // Center camera after shaking
  new

  CommandMoveCamera

  (
   attacker
    .
    currentLevelReferences
    .
    currentCameraBehaviour
   ,
   attacker
    .
    MyCharacterEntity
    .
    currentCharacterInfo
    .
    GetCharacterPosition
    (
     )
   ,
   selectedTilePosition
   ,
   this
    .
    projectileVelocity
   ,
   2.25f
  ),

  // Attack enemy
  new

  CommandInstantiateFX

  (
   0.25f
   ,
   attacker
    .
    ActiveModuleProyectileSpawnTransform
   ,
   RepresentationPool
    .
    instance
    .
    fx_spaceWarperBegin
   ,
   true
  ),

  new
  PushCharacterCommand(attacker, selectedTilePosition, currentModuleStats.range, true, false),

  new

  PlayRandomSoundFromList

  (
   0
   ,
   SoundString
    .
    IMPACT_EXPLOSION_LIST_SOUNDS
   ,
   false
  ),

  // Shake the character
  new

  CommandScreenShake

  (
   0f
   ,
   .5f
   ,
   .25f,
   60f,
   true
   ,
   attacker
    .
    currentLevelReferences
    .
    currentCameraBehaviour
   ),

 }

    .
    Concat
    (damageTile != null ?
     new

  List

  <
   Command
   >() {
    // Paint tile as unmarked position
    new

    PaintTilesToAttackEnemiesCommand

    (
     0f
     ,
     affectedTiles
     ,
     false
    ),
    // Attack commands
    new

    ModuleAttackInPositionCommand

    (
     0f
     ,
     affectedTiles
     ,
     attacker
     ,
     Mathf
      .
      CeilToInt
      (
       attacker
        .
        GetCurrentCharacterDamage
        (
         )
        *
        bonusDamageAmount
      )
     , selectedTilePosition
    ),
    // Dealt Heat
    new

    AddHeatToCharacterInAreaCommand

    (
     0f
     ,
     affectedTiles
     ,
     heatToAdd
    ),
    // Spawn an effect in the end tile of this linear effect
    new

    CommandInstantiateFX

    (
     0f
     ,
     attacker
      .
      transform
     ,
     RepresentationPool
      .
      instance
      .
      fx_spaceWarperEnd
     ,
     damageTile
      .
      transform
      .
      position
     ,
     Quaternion
      .
      identity
    ),
    // Root character in area command
    new

    SetRootedCharacterInAreaCommand

    (
     0f
     ,
     affectedTiles
    ),
    // hit an element in area
    new

    CommandDeleteInvencibility

    (
     0f
     ,
     affectedTiles
    ),
   }
    :
     new

  List

  <
   Command
   >() {
    // Paint tile as unmarked position
    new

    PaintTilesToAttackEnemiesCommand

    (
     0.25f
     ,
     affectedTiles
     ,
     false
    ),
    // Dealt Heat
    new

    AddHeatToCharacterCommand

    (
     0f
     ,
     attacker
     ,
     attacker
      .
      GetCurrentCharacterAttackHeat
      (
       )
    ),
   }
    )
    .
    ToList
    (
     )
    ;

   } // GetCommandAttacks

   public override
   Command

   GetWeaponRangeAreaCommand

   (
    Characters
    .
    CharacterBehaviour

    attacker
   ) {
    // A cross around the attacker sized by currentModuleStats.range.
    return new

CrossCommand

(
  0
  ,
  attacker
  ,
  attacker
   .
   MyCharacterEntity
   .
   currentCharacterInfo
   .
   GetCharacterPosition
   (
    )
  ,
  currentModuleStats
   .
   range
  ,
  true
  );

   } // GetWeaponCommand

   /// <summary>
   /// Returns currentAimPos moved one tile further from attackerPos along a single axis, checking x
   /// before y. Attacker (1, 1) and aim (4, 1) give (5, 1); attacker (2, 2) and aim (2, 5) give (2,
   /// 6); a diagonal aim of (4, 3) from (1, 1) steps along x to (5, 3).
   /// </summary>
   Vector2Int

   DamageTilePosition

   (
    Vector2Int

    attackerPos
    ,

    Vector2Int

    currentAimPos
    ) {
    // attackerPos + directionInt equals currentAimPos, so each branch below only adds the unit
    // step.
    Vector2Int

    directionInt
    =
    currentAimPos
    -
    attackerPos;

    if (directionInt.x > 0)
 {
     return
     attackerPos
     +
     directionInt
     +
     new

     Vector2Int

     (
      1
      ,
      0
     );
    }
    else if (directionInt.x < 0)
 {
     return
     attackerPos
     +
     directionInt
     +
     new

     Vector2Int

     (
      -1
      ,
      0
     );
    }
    else if (directionInt.y > 0)
 {
     return
     attackerPos
     +
     directionInt
     +
     new

     Vector2Int

     (
      0
      ,
      1
     );
    }
    else if (directionInt.y < 0)
 {
     return
     attackerPos
     +
     directionInt
     +
     new

     Vector2Int

     (
      0
      ,
      -1
     );
    }
    else {
     // The aim is the attacker's own position, so there is no direction and the aim itself is
     // returned.
     return
     currentAimPos;
    }

   } // DamageTilePosition

  } // SpaceWarperAbilityEntity

 } // Modules
