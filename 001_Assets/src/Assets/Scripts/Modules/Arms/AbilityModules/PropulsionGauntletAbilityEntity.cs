/*
 * Defines a propulsion gauntlet ability module: it moves the attacker to the chosen tile along a
 * ParableTrail, hits the area around that tile, and then issues a push for each affected tile.
 * GetWeaponImpactAreaCommand builds an area only when the landing tile holds no character, or
 * holds one on a navigable element; otherwise it returns null. GetCommandAttacks joins three lists
 * in order: the fixed attack sequence, one push per affected tile, and a closing unpaint.
 * CalculatePositionToAimAtEndOfAttack picks the axis direction closest to the attacker-to-target
 * direction, so the attacker can be turned along it after landing.
 */
using Characters;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
 using Modules.Commands;namespace Modules {
 public class

PropulsionGauntletAbilityEntity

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
  "SA_PropulsionGauntlet_name",
  "SA_PropulsionGauntlet_description",
  AttackModuleType
 .
  Ability
 ,
 RepresentationPool
 .
 RangeType
 .
 DIAMOND
 ,
 RepresentationPool
 .
 ImpactType
 .
 CROSS
 );

 public const float

BASE_PROJECTILE_VELOCITY

 =
 2f;

 public static
 string

_ID

 =>
 "mod_Jump"
 ;

 private

PropulsionGauntletAbilityEntity

(
)
  :

 base

 (
  DATA
  ,
  BASE_PROJECTILE_VELOCITY
  ) {
  } // Constructor

 public static
 AttackModuleEntity

New

(
) {
  return new

PropulsionGauntletAbilityEntity

(
 );
 } // New

 /// <summary>
 /// Returns a fresh ParableTrail on each call. GetCommandAttacks builds its own ParableTrail for
 /// the move instead of calling this.
 /// </summary>
 public override
 MovementTrail

GetAttackEffectAnimation

(
) {
  return new

ParableTrail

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
  TileBehaviour

 selectedTile
  =
  attacker
   .
   currentLevelReferences
   .
   currentTileManager
   .
   myEntity
   .
   GetTileInPosition
   (
    selectedTilePosition
   );

  // Two cases give the same size-1 area on the selected tile: no character there, or a character
  // on a tile whose element is navigable. Any other case falls through to null.
  if (selectedTile.myEntity.CharacterInTile == null
 ) return new

RadiusCommand

(
   0
   ,
   attacker
   ,
   selectedTilePosition
   ,
   1
   ,
   false
   ,
   true
   ,
   false
  );
  else if (selectedTile.myEntity.ElementInTile != null
   &&
   selectedTile.myEntity.ElementInTile.MyEntity.isNavigable) return new

RadiusCommand

(
   0
   ,
   attacker
   ,
   selectedTilePosition
   ,
   1
   ,
   false
   ,
   true
   ,
   false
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
  // Biome-scaled heat for each target. With a base of 5 and a multiplier of 1.5 the product is
  // 7.5, which Mathf.RoundToInt turns into 8.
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

  List
 <
 TileBehaviour
 >

 affectedTiles
  =
  GetWeaponImpactAreaCommand
  (
   attacker
   ,
   selectedTilePosition
   )
  .
  PeekGizmo
  (
   );

  // Computed before the list is built, from where the attacker stands now rather than from the
  // landing tile.
  Vector2Int

  posToAimAttacker
  =
  CalculatePositionToAimAtEndOfAttack
  (
   attacker
   ,
   selectedTilePosition
  );

  // The overheat entry is one element in either branch, so the positions of later steps stay
  // fixed. Damage and heat follow the move command, the second rotation turns the attacker toward
  // posToAimAttacker, and invincibility removal closes this part before the pushes.
  List
  <
  Command
  >

  attackCommands
  =
  new

List

<
  Command
  >() {
  // Preview area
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

  // Instantia particle on char meesh
  new

  CommandInstantiateFX

  (
   0,
   attacker
    .
    transform,
   RepresentationPool
    .
    instance
    .
    fx_propulsionGauntletBegin,
   true
  ),

  // Wait a while
  new

  CommandWait

  (
   0.25f
  ),

  // Play a sound

  new

  PlaySoundCommand

  (
   0
   ,
   "modSP_Propulsion_Gauntlet_Fall_sound"
   ,
   false
  ),

  // Shake camera for attack
  new

  CommandScreenShake

  (
   0f
   ,
   0.3f
   ,
   0.1f,
   50
   ,
   true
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
   3.25f
  ),

  // Move character
  new

  MoveTrailCharacterCommand

  (
   attacker
   ,
   selectedTilePosition
   ,
   new

   ParableTrail

   (
   )
   ,
   this
    .
    projectileVelocity
   ,
   true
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
   selectedTilePosition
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

  // Shake character
  new

  CommandScreenShake

  (
   0f
   ,
   0.6f
   ,
   0.25f,
   35f,
   true
   ,
   attacker
    .
    currentLevelReferences
    .
    currentCameraBehaviour
  ),

  new

  PlayRandomSoundFromList

  (
   0
   ,
   SoundString
    .
    IMPACT_EXPLOSION_LIST_SOUNDS
  ),

  // Rotate character instantly the direction he will start pushing
  new

  RotateCharacterCommand

  (
   0
   ,
   attacker
   ,
   posToAimAttacker
  ),

  // Spawn fx in the collided tile
  new

  CommandInstantiateFX

  (
   0
   ,
   attacker
    .
    transform,
   RepresentationPool.instance.fx_propulsionGauntletHit,
   false
  )
  ,

  // delete invencibility
  new

  CommandDeleteInvencibility

  (
   0
   ,
   affectedTiles
  )


};

 List
 <
  Command
  >

  pushCommandList
  =
  new

  List

  <
   Command
   >(
   );

  // One PushCharacterCommand per affected tile, in the order PeekGizmo returned them. Each is
  // built from the selected tile and that tile's coordinates with argument 1, so five affected
  // tiles give five pushes.
  for (
   var

   i
   =
   0;

   i
   <
   affectedTiles
    .
    Count;

   i
   ++
  ) {
   pushCommandList
    .
    Add

    (

     new

     PushCharacterCommand

     (
      attacker
      ,
      selectedTilePosition
      ,
      affectedTiles[i]
       .
       myEntity
       .
       GetTileCoordinates
       (
        )
      ,
      1
      ,
      false
     )
    );
  }

  // Concat keeps order, so the pushes come after the impact steps and the unpaint comes last.
  // ToList turns the lazy sequence into the List the caller expects.
  return attackCommands
  .
  Concat
  (
   pushCommandList
  )
  .
  Concat

  (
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
    )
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
  // The range is a radius around the attacker, sized by currentModuleStats.range.
  return new

RadiusCommand

(
  0,
  attacker,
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
   range,
  false,
  false
  );

 } // GetRangeCommand

 /** To push character in the diagonal direction to selected tile instead of the straight line direction _
 * , which just gets the one of the axis it is more distant to.
 */
 Vector2Int

 CalculatePositionToAimAtEndOfAttack

 (
  CharacterBehaviour

  attacker
  ,

  Vector2Int

  selectedTilePosition
 ) {
  // Works in the x–z plane, mapping the tile's y to z. The attacker position comes from its own
  // Vector3 getter, so any non-zero y there also enters the angles below.
  Vector3

  targetToAttackDir
  =
  (
   new

   Vector3

   (
    selectedTilePosition
     .
     x,
    0,
    selectedTilePosition
     .
     y
   )
  )
  -
  attacker
   .
   MyCharacterEntity
   .
   currentCharacterInfo
   .
   GetCharacterPositionInVector3
   (
    );

  // Starts above any value Vector3.Angle can return (0 to 180), so the first candidate always
  // replaces it.
  float

  minAngle
  =
  360;

  Vector3

  minAngleDirection
  =
  Vector3
  .
  zero;

  // The first loop tests -x then +x (i = -1 and 1); the second tests -z then +z. The comparison is
  // strict, so a tie keeps the earlier candidate: a direction of (2, 0, 2) scores 45 degrees for
  // both +x and +z and keeps +x.
  for (
   var

   i
   =
   -
   1;

   i
   <
   2;

   i
   +=
   2
  ) {
   Vector3

   testAngle
   =
   new

   Vector3

   (
    (
     float
    )
    i,
    0,
    0
   );

   float

   angleToTarget
   =
   Vector3
   .
   Angle

   (
    targetToAttackDir
    ,
    testAngle
   );

   if (angleToTarget
     <
     minAngle
  ) {
    minAngle
     =
     angleToTarget;

    minAngleDirection
     =
     testAngle;
   }
  }

  for (
   var

   i
   =
   -
   1;

   i
   <
   2;

   i
   +=
   2
  ) {
   Vector3

   testAngle
   =
   new

   Vector3

   (
    0
    ,
    0
    ,
    (
     float
    )
    i
   );

   float

   angleToTarget
   =
   Vector3
   .
   Angle

   (
    targetToAttackDir
    ,
    testAngle
   );

   if (angleToTarget
     <
     minAngle
  ) {
    minAngle
     =
     angleToTarget;

    minAngleDirection
     =
     testAngle;
   }
  }

  // Steps one tile past the selected tile along the winning axis. Example: attacker at (0, 0) and
  // target (3, 1) give angles of about 162, 18, 108 and 72 degrees, so +x wins and the result is
  // (4, 1).
  return selectedTilePosition
  +
  new

  Vector2Int

  (
   (
    int
   )
   minAngleDirection
    .
    x
   ,
   (
    int
   )
   minAngleDirection
    .
    z
  );
 } // CalculateMinAngle
} // PropulsionGauntletAbilityEntity
} // Modules
