/*
 * Defines an ability module that hits a single tile along a cross-shaped range, heats the
 * characters there and then pulls a character using the selected tile and the module's range.
 * GetWeaponImpactAreaCommand is not a pure query. Each call resets the attacker's torso and turns
 * the whole character to face the selected tile before it returns the area. Because
 * GetCommandAttacks calls it first, building the attack list already turns the attacker before any
 * queued command runs. The impact tiles resolved there are then shared by the paint, attack, heat,
 * invincibility and unpaint commands.
 */
using System.Collections.Generic;
using Characters;
using Map;
using Modules.Commands;
using UnityEngine;
using UnityEngine.Rendering;

namespace Modules
{
    public class SteelAttractorAbilityEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor with DATA.
        /// </summary>
        public const float BASE_PROJECTILE_VELOCITY = 4f;

        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID, 
            moduleName: "SA_SteelAttractor_name",
            description: "SA_SteelAttractor_description", 
            type: AttackModuleType.Ability, 
            rangeType: RepresentationPool.RangeType.LINE, 
            impactType : RepresentationPool.ImpactType.ONE_TILE
        );

        public static string _ID => "mod_SteelAttractor";

        /// <summary>
        /// Private, so the static New factory is the only way to create the module.
        /// </summary>
        private SteelAttractorAbilityEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New() => new SteelAttractorAbilityEntity();

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Grid x and y become world x and z at ground height, giving the facing target.
            var attackPosition = new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y);
            // The torso is reset before the body turns, so the facing always starts from a neutral
            // torso.
            attacker.ResetCharacterTorsoRotation();
            attacker.RotateCharacterFacingPosition(attackPosition);

            // A radius of 0 yields only the selected tile, matching ONE_TILE in DATA.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // This call rotates the attacker as a side effect, as well as returning the tiles.
            List<TileBehaviour> impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            // Heat is HeatToAddToTarget times the biome multiplier, rounded with Mathf.RoundToInt.
            // For example, 8 × 1.25 = 10.
            var heatToAdd = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));

            var attackCommands = new List<Command>();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,impactTiles,true));

            attackCommands.Add(new RotateCharacterTorsoCommand(0f, attacker, selectedTilePosition));

            // An overheated preview adds the overheated-charge FX at the spawn transform;
            // otherwise a 0.2 wait fills the slot.
            attackCommands.Add(attacker.MyCharacterEntity.IsOverheatedInPreview ? new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform,
                RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position,
                attacker.ActiveModuleProyectileSpawnTransform.rotation) : new CommandWait(0.2f));

            attackCommands.Add(new PlaySoundCommand(0f, "modSP_SteelAtractor_sound"));
            attackCommands.Add(new PlayAnimationCommand(0f, attacker, "abilityMelee"));
            attackCommands.Add(new CommandScreenShake(0f, 1.5f, 0.07f, 40, false, attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_steelAtractorProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));

            attackCommands.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_steelAtractorHit, new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y), Quaternion.identity));

            // The attack is queued first, then the heat, then the pull.
            attackCommands.Add(new ModuleAttackInPositionCommand(0f, impactTiles, attacker, selectedTilePosition));
            attackCommands.Add(new AddHeatToCharacterInAreaCommand(0f, impactTiles, heatToAdd));
            // Takes the attacker, the selected tile and the current range stat, not the impact
            // tile list.
            attackCommands.Add(new PullCharacterCommand(attacker, selectedTilePosition, currentModuleStats.range));

            attackCommands.Add(new PlayRandomSoundFromList(0f,SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));

            attackCommands.Add(new CommandDeleteInvencibility(0f, impactTiles));
            // Ends the highlight that the first command in the list began.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,impactTiles,false));

            return attackCommands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range shape is a cross of currentModuleStats.range around the attacker's grid
            // position.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                currentModuleStats.range, true);
        }
    }
}
