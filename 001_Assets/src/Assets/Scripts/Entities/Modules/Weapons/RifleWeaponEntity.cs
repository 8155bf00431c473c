/*
 * Defines the rifle weapon module, which fires a three-shot burst at one tile. Unlike the other
 * modules, it builds its command list step by step. The overheat effect is added only when the
 * preview reports overheating, and a loop appends each shot's sound, animation, moving projectile
 * and hit effects. Damage and heat are applied once, after the whole burst, to the single tile
 * from the radius-zero impact shape. The range preview is a radius around the attacker.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class RifleWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 8f;
        public static string _ID => "mod_Rifle";

        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_Rifle_name",
            description: $"WP_Rifle_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.DIAMOND,
            impactType: RepresentationPool.ImpactType.ONE_TILE);

        /// <summary>
        /// The constructor is private, so New is the only entry point.
        /// </summary>
        RifleWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new RifleWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)    // Command for an attack on it's own
        {
            // A radius of 0 centered on the selected tile, so the peeked gizmo is expected to hold
            // just that tile.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)      // Command that an attack will execute
        {   
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // The amount is the biome-scaled heat rounded half to even, for example 6 × 1.25 =
            // 7.5, which gives 8.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));

            // - Commands -
            List<Command> commands = new List<Command>
            {
                // AI paint way to attack
                new RotateCharacterTorsoCommand(0.1f, attacker, selectedTilePosition),
                new PaintTilesToAttackEnemiesCommand(0.25f, tileToPaint, true),
            };

            // Without overheating, nothing is added, so unlike the other weapons there is no 0.2
            // wait in this slot.
            if (attacker.MyCharacterEntity.IsOverheatedInPreview)
            {
                commands.Add(new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation));
            }

            commands.Add(new CommandScreenShake(0, 0.6f, 0.1f, 60f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera moves at a third of the projectile velocity: with the base 8 that is
            // about 2.67, which keeps it slower than the shots.
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity / 3, 2.25f));
            
            // VFX instance
            for (int i = 0; i < 3; i++)
            {
                commands.Add(new PlaySoundCommand(0, "modWP_Rifle_sound"));
                commands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
                // Each of the three passes adds a moving projectile with a 0.1 delay, so the burst
                // plays as three shots spaced by that delay.
                commands.Add(new CommandInstantiateMovableFX(0.1f, attacker, RepresentationPool.instance.fx_rifleProjectileProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
              
                commands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_rifleHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));
                // Every shot picks one random impact sound from the shared bullet list.
                commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_BULLET_LIST_SOUNDS));
            }
            
            // Number of tiles to damage. AI paint way to attack
            commands.Add(new PaintTilesToAttackEnemiesCommand(0, tileToPaint));
            
            // Attack tiles
            commands.Add(new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition));
            // This comes after the loop, so the three shots share a single damage and heat
            // application instead of one per shot.
            commands.Add(new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated));
            commands.Add(new CommandDeleteInvencibility(0, tileToPaint));

            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a radius around the attacker's grid position, sized by the current
            // range stat.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, false, true, false);
        }
    }
}
