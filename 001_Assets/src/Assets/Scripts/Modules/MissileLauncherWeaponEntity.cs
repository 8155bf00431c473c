/*
 * Builds the missile launcher's attack as an ordered list of commands: one projectile, one
 * explosion, then the gameplay effects. GetCommandAttacks computes the impact tiles once through
 * GetWeaponImpactAreaCommand. The same tiles are passed to marking, damage, heat and invincibility
 * removal. Its range is a rhombus around the attacker from currentModuleStats.range, while its
 * impact is a radius around the chosen tile.
 */
using UnityEngine;
using System.Collections.Generic;
using Modules.Commands;
namespace Modules
{
    public class MissileLauncherWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "mod_MissileLauncher";

        const AttackModuleType ATTACK_TYPE = AttackModuleType.Weapon;

        /// <summary>
        /// Shared static descriptor passed to the base: id, name and description keys, weapon type,
        /// and range and impact kinds.
        /// </summary>
        public static readonly AttackModuleData DATA = new(_ID, "WP_MissileLauncher_name", "WP_MissileLauncher_description",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.CROSS);

        /// <summary>
        /// Starting projectile speed; projectileVelocity drives the camera move and the missile
        /// flight.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 6;
        /// <summary>
        /// Private, so instances are made only through New.
        /// </summary>
        MissileLauncherWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {

        }
        public static AttackModuleEntity New()
        {
            return new MissileLauncherWeaponEntity();
        }
        /// <summary>
        /// Impact is a RadiusCommand of size 1 centred on the selected tile. These tiles, read with
        /// PeekGizmo, decide who takes damage and heat.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, 1, false, true, true);
        }
        public override List<Command> GetCommandAttacks(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var areaTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Heat is HeatToAddToTarget times the biome multiplier, rounded. For example, 4 × 1.5
            // gives 6.
            var biomeHeat = Mathf.RoundToInt(HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            // A charge effect or a 0.2 wait fills the same slot depending on the overheat preview.
            // The projectile uses the trail from the base GetAttackEffectAnimation. Tiles are
            // unmarked after the explosion and before damage.
            List<Command> commands = new List<Command>
            {
                new PaintTilesToAttackEnemiesCommand(0.25f, areaTiles, true),
                new RotateCharacterTorsoCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation)
                :new CommandWait(0.2f),
                new PlaySoundCommand(0, "modWP_MissileLauncher_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                new CommandScreenShake(0, .3f, .1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                selectedTilePosition, projectileVelocity, 2.25f),
                new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_misileLauncherProjectile,
                GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true),
                new CommandScreenShake(0, .4f, .3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0,attacker.transform, RepresentationPool.instance.fx_misileLauncherHit, new Vector3(selectedTilePosition.x,0.5f,selectedTilePosition.y), Quaternion.identity),
                new PlayRandomSoundFromList(0, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS),
                new PaintTilesToAttackEnemiesCommand(0, areaTiles, false),
                new ModuleAttackInPositionCommand(0, areaTiles, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0,areaTiles,biomeHeat),
                new CommandDeleteInvencibility(0,areaTiles)
            };
            return commands;
        }

        /// <summary>
        /// Range is a rhombus around the attacker's position sized by currentModuleStats.range.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(Characters.CharacterBehaviour attacker)
        {
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                currentModuleStats.range, false, true, true, false);
        }
    }
}
