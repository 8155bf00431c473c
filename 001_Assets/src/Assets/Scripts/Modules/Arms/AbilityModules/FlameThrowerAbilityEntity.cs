/*
 * Defines a flamethrower ability module: a cone built from the attacker and the chosen tile, a
 * cross-shaped range around the attacker, and the ordered list of commands that plays one attack.
 * GetCommandAttacks asks GetWeaponImpactAreaCommand for the cone and reads its tiles once through
 * PeekGizmo. It hands that same tile list to the preview painting, hit effects, damage, heat and
 * invincibility removal, so all of them act on identical tiles. Instances come only from New,
 * because the constructor is private.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
 using Modules.Commands;namespace Modules {
 public class

FlameThrowerAbilityEntity

:

AttackModuleEntity

{
 /// <summary>
 /// _ID is a property, not a field, so reading it here during static initialization returns the
 /// string even though it is declared further down.
 /// </summary>
 public static readonly

AttackModuleData

DATA =
 new

AttackModuleData

(
  _ID,
  "WP_FlameThrower_name",
  "WP_FlameThrower_description",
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
 CONE
 );

 const float

BASE_PROJECTILE_VELOCITY

 =
 2f;

 public static
 string

_ID

 =>
 "mod_Flamethrower"
 ;

 private

FlameThrowerAbilityEntity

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

 /// <summary>
 /// Factory that returns the base type; each call builds a new instance, and it is the only way to
 /// get one from outside the class.
 /// </summary>
 public static
 AttackModuleEntity

New

(
) {
  return new

FlameThrowerAbilityEntity

(
 );
 } // New

 /// <summary>
 /// The cone is built from the selected tile with size argument 3. GetCommandAttacks calls this
 /// too, so changing it changes both the preview and the tiles the attack affects.
 /// </summary>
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
  return new

ConeCommand

(
  0
  ,
  attacker
  ,
  selectedTilePosition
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

  // Heat for targets scales with the current biome. Mathf.RoundToInt rounds halves to the even
  // integer, so a base of 10 with a multiplier of 1.25 gives 12.5 and then 12.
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

  // Entries are added in the order written, which is the order the caller receives the steps. The
  // overheat check is evaluated now, while the list is built. Both branches are cast to Command so
  // the conditional has one type, and either branch adds exactly one entry, so later positions
  // never shift.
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
   "modWP_Flamethrower_sound"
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

  new

  CommandInstantiateFX

  (
   0
   ,
   attacker
    .
    ActiveModuleProyectileSpawnTransform
   ,
   RepresentationPool
    .
    instance
    .
    fx_flamethrowerProjectile
  ),

  // Shake camera for attack
  new

  CommandScreenShake

  (
   0f
   ,
   1.5f
   ,
   0.05f,
   20f,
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
  new

  CommandWait

  (
   0.75f
  ),

  // Attack enemy
  new

  CommandInstantiateHitFX

  (
   0f
   ,
   affectedTiles
   ,
   RepresentationPool
    .
    instance
    .
    fx_FireMongerHit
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

  PaintTilesToAttackEnemiesCommand

  (
   0f,
  affectedTiles, false),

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

  // hit an element in area
  new

  CommandDeleteInvencibility

  (
   0f
   ,
   affectedTiles
  )


}; } // GetCommandAttacks

 /// <summary>
 /// The range is a cross centred on the attacker's current position, sized by
 /// currentModuleStats.range at call time.
 /// </summary>
 public override
 Command

 GetWeaponRangeAreaCommand

 (
  Characters
  .
  CharacterBehaviour

  attacker
 ) {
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
  false
  ,
  false
  ,
  true
  ,
  true
  );

 } // GetRangeCommand
} // FlameThrowerAbilityEntity
} // Modules
