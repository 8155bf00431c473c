/*
 * Defines the shotgun weapon module, which fires a cone of pellets. The impact shape is a cone of
 * size 2 toward the selected tile, and GetCommandAttacks peeks its tiles once for painting,
 * damage, heat and invincibility removal. Each effect is placed either at the projectile spawn
 * point or at the aimed tile, while the gameplay commands cover the whole cone. The range preview
 * is a cross around the attacker.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class ShotgunWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 4f;       // Too follow the database, now we need in + this float that is the base one
        public static string _ID => "mod_Shotgun";
        
        /// <summary>
        /// Shared by all shotgun instances and handed to the base class by the private constructor.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_Shotgun_name",
            description: $"WP_Shotgun_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.CONE);

        /// <summary>
        /// The constructor is private, so other code creates instances through New.
        /// </summary>
        ShotgunWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new ShotgunWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)     // Command for an attack on it's own
        {
            // The cone's tile list, not just the aimed tile, is what every gameplay command in
            // GetCommandAttacks receives.
            return new ConeCommand(0, attacker, selectedTilePosition, 2, false, true, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)      // Command that an attack will execute
        {   
            // All the gameplay commands below reuse this single peek, so each one sees the same
            // tiles.
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Rounded half to even, so HeatToAddToTarget 3 with multiplier 1.5 gives 4.5, which
            // becomes 4.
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

                // - SFX and Animation - 
                new PlaySoundCommand(0, "modWP_Shotgun_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),

                // Camera interaction
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f),
                new CommandScreenShake(0, 0.5f, 0.3f, 40f, true, attacker.currentLevelReferences.currentCameraBehaviour),

                // - VFX instance -
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_shotgunProjectile, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation),
                new CommandWait(0.2f),
                new PlaySoundCommand(0, "modWP_Shotgun_Pump_sound"),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_shotgunHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity),

                // - Number of tiles to damage. AI paint way to attack -
                new PaintTilesToAttackEnemiesCommand(0, tileToPaint),

                // - Attack tiles - 
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated),
                new CommandDeleteInvencibility(0, tileToPaint),
            };

            // The camera moves and shakes before the projectile effect is spawned at the spawn
            // transform's position and rotation. After a 0.2 wait, the pump sound and the hit
            // effect 0.5 above the aimed tile play. Only then are the cone tiles damaged and
            // heated.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross around the attacker, sized by the current range stat.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, false, false, true, true, false, false);
        }

    }
}
