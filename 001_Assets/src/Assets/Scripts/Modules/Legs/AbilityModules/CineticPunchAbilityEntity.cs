/*
 * Defines the CineticPunch ability module: it hits the selected tile, roots and pushes what is
 * there, and draws its range as a cross around the attacker. GetWeaponImpactAreaCommand also turns
 * the attacker to face the target as a side effect. GetCommandAttacks relies on that method for
 * the tile list, so building the attack already rotates the character before any command runs.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;
 
namespace Modules {
 public class

CineticPunchAbilityEntity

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
  "SA_CineticPunch_name",
  "SA_CineticPunch_description",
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

 public static
 string

_ID

 =>
 "mod_Punch"
 ;

 private

CineticPunchAbilityEntity

(
)
  : base (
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

CineticPunchAbilityEntity

(
 );
 } // New

 public override
 Command

GetWeaponImpactAreaCommand

(
  CharacterBehaviour

 attacker
 ,

 Vector2Int

 selectedTilePosition
 ) {
  // The target point in world axes: tile x goes to x, tile y goes to z, and height is 0.
  Vector3

  targetPointVector
  =
  new

  Vector3

  (
   (
    float
   )
   selectedTilePosition
    .
    x
   ,
   0,
   (
    float
   )
   selectedTilePosition
    .
    y
  );

  // Resets the torso, then turns the whole character toward the target. Both happen immediately,
  // on every call including previews, rather than inside a command.
  attacker
   .
   ResetCharacterTorsoRotation
   (
    );

  attacker
   .
   RotateCharacterFacingPosition
   (
    targetPointVector
   );

  // Size argument 0, centred on the selected tile rather than on the attacker.
  return new

RadiusCommand

(
  0
  ,
  attacker
  ,
  selectedTilePosition
  ,
  0
  ,
  false
  ,
  true
  ,
  true
  );

 } // GetWeaponImpactAreaCommand

 public override
 List
 <
 Command
 >

 GetCommandAttacks
 (
  CharacterBehaviour

  attacker
  ,

  Vector2Int

  selectedTilePosition
  ) {
  // Copied into a new list, so the commands below hold a list separate from the one PeekGizmo
  // returned.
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
   >(
    GetWeaponImpactAreaCommand
    (
     attacker
     ,
     selectedTilePosition
    )
    .
    PeekGizmo
    (
     )
   );

  // Biome-scaled heat for the hit target. A base of 6 with a multiplier of 1.25 gives 7.5, which
  // rounds to the even integer 8.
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

  // The punch effect starts at the attacker's module spawn point, and the hit effect is placed at
  // the selected tile's world position at height 0 with no rotation. Damage, heat, rooting and
  // invincibility removal all use the same tile list. The push with argument 3 comes after them,
  // followed by the unpaint and a short final wait.
  return new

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

  // Play a sound

  new

  PlaySoundCommand

  (
   0
   ,
   "modSP_CineticPunch_sound"
   ,
   false
  ),
  // Play character animation
  new

  PlayAnimationCommand

  (
   0
   ,
   attacker
   ,
   "abilityMelee"
  ),
  // Attack enemy
  new

  CommandInstantiateFX

  (
   0
   ,
   attacker
    .
    transform
   ,
   RepresentationPool
    .
    instance
    .
    fx_cineticPunchProjectile
   ,
   attacker
    .
    ActiveModuleProyectileSpawnTransform
    .
    position
   ,
   attacker
    .
    transform
    .
    rotation
  ),

  new

  CommandInstantiateFX

  (
   0
   ,
   attacker
    .
    transform
   ,
   RepresentationPool
    .
    instance
    .
    fx_cineticPunchHit
   ,
   new

   Vector3

   (
    (
     float
    )
    selectedTilePosition
     .
     x
    ,
    0,
    (
     float
    )
    selectedTilePosition
     .
     y
   ),
   Quaternion
    .
    identity
  ),

  // Shake camera for attack
  new

  CommandScreenShake

  (
   0f
   ,
   0.6f
   ,
   0.2f,
   40f,
   true
   ,
   attacker
    .
    currentLevelReferences
    .
    currentCameraBehaviour
  ),

  // Deal damage to area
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
  // Push to the affected area

  new

  PushCharacterCommand

  (
   attacker
   ,
   selectedTilePosition
   ,
   3
   ,
   false
   ,
   true
  ),

  new

  PlayRandomSoundFromList

  (
   0
   ,
   SoundString.IMPACT_BULLET_LIST_SOUNDS
  ),

  // Paint tile as unmarked position
  new

  PaintTilesToAttackEnemiesCommand

  (
   0.25f
   ,
  affectedTiles
  , false),

  new

  CommandWait

  (
   0.15f
  )


}; } // GetCommandAttacks

 public override
 Command

 GetWeaponRangeAreaCommand

 (
  CharacterBehaviour

  attacker
 ) {
  // A cross around the attacker sized by currentModuleStats.range; the six flags are passed to
  // CrossCommand by position.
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
  ,
  false
  ,
  false
  ,
  true
  ,
  false
  ,
  true
  );

 } // GetWeaponCommand
} // CineticPunchAbilityEntity
} // Modules
