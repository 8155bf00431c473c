/*
 * Defines a weapon module that fires one projectile at the selected tile but applies its effects
 * to a wider area around that tile. The wider area is a radius of 1, against the 0 used by the
 * single-tile modules here. GetCommandAttacks resolves that area once and shares it among the
 * highlight, module attack, heat and invincibility commands. The projectile and the hit FX still
 * target only the selected tile. The range is a rhombus sized by the range stat, with the constant
 * 3.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules
{
    public class AtomicRepeaterWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor with DATA.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 5f;

        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID, 
            moduleName: "WP_AtomicRepeater_name",
            description: "WP_AtomicRepeater_description", 
            type: AttackModuleType.Weapon, 
            rangeType: RepresentationPool.RangeType.DIAMOND, 
            impactType : RepresentationPool.ImpactType.CROSS
        );

        public static string _ID => "mod_AtomicRepeater";

        /// <summary>
        /// Private, so the module is created only through New.
        /// </summary>
        private AtomicRepeaterWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New() => new AtomicRepeaterWeaponEntity();
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // A radius of 1 widens the impact beyond the selected tile, in line with the CROSS
            // impact type in DATA.
            return new RadiusCommand(0, attacker, selectedTilePosition, 1, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Every tile in this list gets highlighted, attacked and heated, even though only the
            // centre tile gets the projectile.
            List<TileBehaviour> impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            // Heat is rounded after the biome scaling. For example, 6 × 1.5 = 9.
            var heatToAdd = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));

            var attackCommands = new List<Command>();

            attackCommands.Add(new RotateCharacterTorsoCommand(0f, attacker, selectedTilePosition));

            // An overheated preview spawns the overheated-charge FX; otherwise a 0.2 wait fills
            // the slot.
            attackCommands.Add(attacker.MyCharacterEntity.IsOverheatedInPreview ? new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform,
                RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position,
                attacker.ActiveModuleProyectileSpawnTransform.rotation) : new CommandWait(0.2f));
            
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,impactTiles,true));

            attackCommands.Add(new PlaySoundCommand(0f, "modWP_AtomicRepeater_sound"));
            attackCommands.Add(new PlayAnimationCommand(0f, attacker, "shoot"));
            attackCommands.Add(new CommandScreenShake(0f, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            // The single projectile heads for the selected centre tile only.
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_atomicRepeaterProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            attackCommands.Add(new CommandScreenShake(0f, 0.4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));

            // There is one hit FX, at the centre tile, 0.5 up, with grid y as world z.
            attackCommands.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_atomicRepeaterHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));

            attackCommands.Add(new PlayRandomSoundFromList(0f,SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));

            // The highlight is cleared before the area effects are applied.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0f,impactTiles,false));

            attackCommands.Add(new ModuleAttackInPositionCommand(0f, impactTiles, attacker, selectedTilePosition));
            // Every tile of the radius-1 area receives the same rounded heat amount.
            attackCommands.Add(new AddHeatToCharacterInAreaCommand(0f, impactTiles, heatToAdd));
            attackCommands.Add(new CommandDeleteInvencibility(0f, impactTiles));

            return attackCommands;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Same range shape as the other atomic weapons: the range stat plus the constant 3
            // around the attacker's grid position.
            return new RhombusWithMinimumAreaCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                currentModuleStats.range, 3);
        }
    }
}
