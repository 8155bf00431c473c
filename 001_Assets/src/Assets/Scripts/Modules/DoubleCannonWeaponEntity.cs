/*
 * Builds the cannon weapon's attack as an ordered list of commands. GetCommandAttacks fetches the
 * impact tiles once and passes that same list to the painting, damage, heat and invincibility
 * commands, so every effect lands on one set of tiles. Between marking and damage it queues
 * aiming, an overheat charge effect or a short wait, sound, animation, camera travel, two
 * projectiles and two staggered hits. GetWeaponRangeAreaCommand builds the selectable range from
 * the attacker's position and currentModuleStats.range.
 */
using System.Collections.Generic;
using UnityEngine;
using Modules.Commands;
using static UnityEngine.GraphicsBuffer;
namespace Modules
{
    public class DoubleCannonWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "mod_DoubleCannon";

        /// <summary>
        /// Static descriptor shared by every instance and passed to the base constructor: id, name
        /// and description keys, weapon type, and range and impact kinds.
        /// </summary>
        public static readonly AttackModuleData DATA = new(_ID, "WP_DoubleCannon_name", "WP_DoubleCannon_description",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.ONLY_EVEN,
            RepresentationPool.ImpactType.ONE_TILE);

        /// <summary>
        /// Starting speed handed to the base constructor; the attack reads projectileVelocity for
        /// both camera travel and the projectile flights.
        /// </summary>
        const float BASE_PROJECTILE_VELOCITY = 5;

        /// <summary>
        /// Private, so New is the only way to create an instance.
        /// </summary>
        DoubleCannonWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {

        }

        /// <summary>
        /// Factory returning the base type, so callers can hold any weapon through
        /// AttackModuleEntity.
        /// </summary>
        public static AttackModuleEntity New()
        {
            return new DoubleCannonWeaponEntity();
        }

        /// <summary>
        /// Impact shape around the selected tile with a size argument of 0. GetCommandAttacks reads
        /// these tiles through PeekGizmo, so changing the arguments here changes which tiles get
        /// damaged and heated.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RhombusCommand(0, attacker, selectedTilePosition, 0, false, false, true, true);
        }
        public override List<Command> GetCommandAttacks(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var areaTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Heat is HeatToAddToTarget scaled by the current biome's multiplier, then rounded.
            // For example, 10 × 1.25 = 12.5, which Mathf.RoundToInt rounds to the even 12.
            var biomeHeat = Mathf.RoundToInt(HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            // The overheat check puts either a charge effect or a 0.2 wait in the same slot, so
            // the order of everything after it is unchanged. The wait after launch is the trail's
            // maximum travel time from the spawn point to the target minus 0.2. A further 0.2 wait
            // then separates the two hit flashes. Tiles are unpainted only after the second hit,
            // just before damage.
            List<Command> commands = new List<Command>
            {
                new PaintTilesToAttackEnemiesCommand(0.25f, areaTiles, true),
                new RotateCharacterTorsoCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation) 
                :new CommandWait(0.2f),
                new PlaySoundCommand(0, "modWP_DoubleCanon_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                new CommandScreenShake(0, .3f, .1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                selectedTilePosition, projectileVelocity, 2.25f),
                new CommandInstantiateMovableFX(0.2f, attacker, RepresentationPool.instance.fx_doubleCanonProjectile,
                GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true),
                new CommandInstantiateMovableFX(0, attacker, RepresentationPool.instance.fx_doubleCanonProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true),
                new CommandWait(GetAttackEffectAnimation().MaxTime(attacker.ActiveModuleProyectileSpawnTransform.position, new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y), projectileVelocity) - 0.2f),
                new CommandScreenShake(0, .4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_doubleCanonHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.transform.rotation),
                new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS),
                new CommandWait(0.2f),
                new CommandScreenShake(0, .4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_doubleCanonHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.transform.rotation),
                new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS),
                new PaintTilesToAttackEnemiesCommand(0, areaTiles, false),
                new ModuleAttackInPositionCommand(0, areaTiles, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, areaTiles, biomeHeat),
                new CommandDeleteInvencibility(0, areaTiles)
            };
            return commands;
        }
        /// <summary>
        /// The selectable area follows currentModuleStats.range, so changing that stat changes
        /// where the player can aim.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(Characters.CharacterBehaviour attacker)
        {
            return new CalculateTilesOnlyInEvenOrOddsCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
  currentModuleStats.range, true, true, true, true, true);
        }
    }
}
