/*
 * Defines the Laser Cannon weapon module, which hits a wide line. GetCommandAttacks peeks the
 * tiles of the wide-line impact shape and computes a biome-scaled heat amount. It then returns, in
 * order, the visual, sound, camera and damage commands for one shot. The beam visual is drawn only
 * to the single aimed tile, while damage and heat apply to every tile of the wide line. The range
 * preview is a cross around the attacker.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class LaserCannonWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 2f;       // Too follow the database, now we need in + this float that is the base one
        public static string _ID => "mod_LaserCanon";
        
        // Stats values
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_LaserCannon_name", 
            description: $"WP_LaserCannon_description", 
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.THREE_TILES);

        /// <summary>
        /// The constructor is private because it has no access modifier, and New is the factory
        /// that returns a fresh instance typed as the base module.
        /// </summary>
        LaserCannonWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new LaserCannonWeaponEntity();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)    // Command for an attack on it's own
        {
            // The same shape feeds both the preview and GetCommandAttacks, so the tiles that get
            // damaged follow whatever this command's gizmo returns.
            return new WideLineCommand(0, attacker, selectedTilePosition, 0, 1, true, true, false, true, true, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)      // Command that an attack will execute
        {
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Heat is scaled by the biome multiplier and rounded half to even: HeatToAddToTarget 4
            // with multiplier 1.5 gives 6, and with multiplier 0.625 gives 2.5, which rounds to 2.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            
            // This list holds only the tile at the selected position, looked up from the tile
            // manager. The line renderer therefore aims at that one tile and not at the whole wide
            // area.
            List<TileBehaviour> tileToShowVisualEffectIn = new List<TileBehaviour>();
            tileToShowVisualEffectIn.Add(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(selectedTilePosition));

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
                new PlaySoundCommand(0, "modWP_AtomicHeavy_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                // - VFX instance -
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f),
                new InstantiateLineRendererCommand(0.8f, attacker, RepresentationPool.instance.fx_laserCanonx4lineRenderer, tileToShowVisualEffectIn),
                new CommandScreenShake(0, 0.4f, 0.3f, 40f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_laserCanonx4Hit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.characterRotationPointWhenAttacking.transform.rotation),
                new PlaySoundCommand(0, "rbt_charger area_attack_sound"),

                // - Number of tiles to damage. AI paint way to attack -
                new PaintTilesToAttackEnemiesCommand(0, tileToPaint),

                // - Attack tiles - 
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated),
                new CommandDeleteInvencibility(0, tileToPaint),
            };

            // The laser effect's 0.8 delay separates the camera move from the impact. The hit
            // effect is placed 0.5 above the tile and takes the rotation of the attacker's attack
            // pivot. Damage runs before heat is added, and invincibility removal comes last.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The cross is centered on the attacker and its size comes from the module's current
            // range stat.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, true, true, true, true, false, true);
        }

    }
}
