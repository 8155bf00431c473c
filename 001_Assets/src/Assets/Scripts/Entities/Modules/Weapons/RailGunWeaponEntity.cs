/*
 * Defines the rail gun weapon module, which strikes a line of tiles. GetCommandAttacks peeks the
 * impact line once and reuses those tiles for painting, hit effects, damage, heat and
 * invincibility removal. The overrides return commands without running them, so any timing comes
 * from each command's delay and from the wait commands in the list. Of the modules here, it has
 * the highest base velocity after the sniper, and that velocity is passed to the camera move.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class RailGunWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 10f;
        public static string _ID => "mod_RailGun";

        /// <summary>
        /// Created once and shared by all rail gun instances; the base class receives it through
        /// the private constructor.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_RailGun_name",
            description: $"WP_RailGun_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.LINE);

        /// <summary>
        /// The constructor is private, so instances come only from New.
        /// </summary>
        RailGunWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new RailGunWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Like the Ice Piercer line, but with 5 in place of 4 as the fourth argument; the
            // tiles it yields are the ones GetCommandAttacks hits.
            return new LineCommand(0, attacker, selectedTilePosition, 5, false, false, false, true, false, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Peeking the gizmo returns the shape's tile list without running an attack with it
            // here.
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Rounded half to even, so an exact product of 2.5 becomes 2 and 3.5 becomes 4.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));

            // - Commands -
            List<Command> commands = new List<Command>
            {
                // - AI paint way to attack - 
                new PaintTilesToAttackEnemiesCommand(0.25f, tileToPaint, true),

                // - Rotation - 
                new RotateCharacterTorsoCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview ?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation)
                  : new CommandWait(0.2f),

                // - SFX and Animation-
                new PlaySoundCommand(0, "modWP_RailGun_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),

                // - VFX instance -
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_railGunProjectile),
                new CommandWait(1f),

                // - Camera interaction - 
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f),
                new CommandScreenShake(0, 0.4f, 0.3f, 40f, true, attacker.currentLevelReferences.currentCameraBehaviour),

                // IMPACT FX
                new CommandInstantiateHitFX(0, tileToPaint, RepresentationPool.instance.fx_railGunHit),
                new PlaySoundCommand(0, "modWP_TankPush_sound"),
                
                // - Number of tiles to damage. AI paint way to attack -
                new PaintTilesToAttackEnemiesCommand(0, tileToPaint),

                // - Attack tiles - 
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated),
                
                new CommandDeleteInvencibility(0, tileToPaint),
                new CommandWait(0.25f),
            };

            // A full 1 wait after the projectile effect comes before the camera move. The hit
            // effect is spawned across every painted tile at once, not only at the aimed tile, and
            // damage, heat and invincibility removal follow. A closing 0.25 wait pads the end of
            // the attack.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross around the attacker with the same flag pattern as the Ice
            // Piercer, sized by the current range stat.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, false, false, false, true, false, false);
        }

    }
}
