/*
 * Defines the EmergencyDron ability module, which heals instead of dealing damage. It sends a
 * moving effect along a parabolic trail to the selected tile, heals and heats what is there, and
 * removes its rooted state. CanAttack is overridden to accept any tile. The impact area is a
 * size-0 radius on the selected tile, and GetCommandAttacks passes its tile list to every area
 * command.
 */
using System.Collections.Generic;
using Modules.Commands;
using UnityEngine;
 
namespace Modules {
 public class

EmergencyDronAbilityEntity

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
  "SA_EmergencyDron_name",
  "SA_EmergencyDron_description",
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
 "mod_EmergencyDron"
 ;

 private

EmergencyDronAbilityEntity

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

EmergencyDronAbilityEntity

(
 );
 } // New

 /// <summary>
 /// Returns a new ParableTrail on each call. GetCommandAttacks calls it when building the moving
 /// projectile effect, so each attack gets its own trail object.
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
  // Size argument 0, centred on the chosen tile; GetCommandAttacks reads its tiles through
  // PeekGizmo.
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
  Characters
  .
  CharacterBehaviour

  attacker
  ,

  Vector2Int

  selectedTilePosition
  ) {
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

  // Biome-scaled heat is added to healed characters too. With a base of 4 and a multiplier of 1.5
  // the product is exactly 6, so no rounding happens.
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

 // Healing comes after the moving effect and the hit effect, which is placed 0.5 above the tile
 // centre. Heat is added right after healing, and DeleteRootedCharacterCommand clears rooting on
 // the same tiles before they are unpainted. The overheat entry is a single element either way, so
 // later steps keep their positions.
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

  RotateCharacterTorsoCommand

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
   "modSP_Emergency Drone_sound"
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
   "shoot"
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
   2.25f
  ),

  // Attack enemy
  new

  CommandInstantiateMovableFX

  (
   attacker
   ,
   RepresentationPool
    .
    instance
    .
    fx_emergencyDronProjectile
   ,
   GetAttackEffectAnimation
   (
    )
   ,
   selectedTilePosition
   ,
   this
    .
    projectileVelocity
   ,
   true
  ),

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
    fx_emergencyDronHit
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
    0.5f
    ,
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

  // Heal damaged characters
  new

  AddHealthInAreaCommand

  (
   0f
   ,
   affectedTiles
   ,
   attacker
   ,
   selectedTilePosition
  ),

  // Dealt heat, according to biome
  new

  AddHeatToCharacterInAreaCommand

  (
   0f
   ,
   affectedTiles
   ,
   heatToAdd
  ),

  new

  PlayRandomSoundFromList

  (
   0,
   SoundString
    .
    HEAL_LIST_SOUNDS
  ),

  // Unroot after being healed
  new

  DeleteRootedCharacterCommand

  (
   0f
   ,
   affectedTiles
  ),

  // Paint area as unmarked
  new

  PaintTilesToAttackEnemiesCommand

  (
   0.25f
   ,
  affectedTiles
  , false),

}; } // GetCommandAttacks
  public override
  Command

  GetWeaponRangeAreaCommand

  (
   Characters
   .
   CharacterBehaviour

   attacker
  ) {
   // The range is a radius around the attacker, sized by currentModuleStats.range read on each
   // call.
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
  true
  );

  } // Get range area command

 /// <summary>
 /// Returns true for every tile, null included, without reading the argument, replacing whatever
 /// the base class decides for CanAttack.
 /// </summary>
 public override bool CanAttack(TileBehaviour attackedTile) => true;
} // EmergencyDronAbilityEntity
} // Modules
