/*
 * Defines a heat absorber ability module that works around the attacker rather than at the chosen
 * tile: both its range and its impact area are radius commands centred on the attacker's own
 * position. At construction it reads a per-level amount from the shared stat dictionary.
 * GetCommandAttacks passes that amount, with the impact tiles, to a single redistribution command
 * and builds no damage command.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
 using Modules.Commands;
namespace Modules {
 public class

HeatAbsorberAbilityEntity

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
  "SA_HeatAbsorber_name",
  "SA_HeatAbsorber_description",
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
 DIAMOND
 );

 public const float

BASE_PROJECTILE_VELOCITY

 =
 2f;

 /// <summary>
 /// Read once in the constructor and never changed; it is the amount given to the heat
 /// redistribution step.
 /// </summary>
 readonly int _heatToRedistributePerUnit;

 public static
 string

_ID

 =>
 "mod_HeatAbsorber"
 ;

 private

HeatAbsorberAbilityEntity

(
)
  : base (
 DATA
 ,
 BASE_PROJECTILE_VELOCITY
 ) {
  // The base constructor has already run, so ID and moduleLevel hold whatever it left. The key is
  // their concatenation, so an ID of mod_HeatAbsorber at level 2 would look up mod_HeatAbsorber2,
  // column 11, and the result is cast to int.
  _heatToRedistributePerUnit
  =
  (
   int
  )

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

HeatAbsorberAbilityEntity

(
 );
 } // New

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
  // selectedTilePosition is ignored: the area is built around the attacker's position with size
  // argument 3, so the chosen tile plays no part in which area is built.
  return new

RadiusCommand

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
  3
  ,
  false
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

  // There is no overheat branch and no damage step. Heat moves through
  // RedistributeAndAddHeatToMechaComand using the tiles read above, and the list ends by
  // unpainting those same tiles, followed by a wait.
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
  // Play a sound

  new

  PlaySoundCommand

  (
   0
   ,
   "modSP_HeatAbsorber_sound"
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
   0.8f
   ,
   0.07f,
   70f,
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
    fx_heatAbsorberHit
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

  PlayRandomSoundFromList

  (
   0
   ,
   SoundString
    .
    IMPACT_FIRE_LIST_SOUNDS
  ),

  new

  RedistributeAndAddHeatToMechaComand

  (
   0f
   ,
   attacker
   ,
   _heatToRedistributePerUnit
   ,
   affectedTiles
  ),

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
   0.25f
  )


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
  true
  );

 } // GetWeaponRangeAreaCommand
} // HeatAbsorberAbilityEntity
} // Modules
