/*
 * Defines the sniper weapon module, whose damage grows with distance. At construction it reads a
 * per-tile bonus from the stat dictionary. Each attack then turns the grid distance to the target
 * into a multiplier on the attacker's current damage and passes that value to the damage command.
 * Two charge sounds separated by waits come before the shot. Painting, heat and invincibility
 * removal use the single tile of the radius-zero impact shape.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class SniperWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 12f;       // Too follow the database, now we need in + this float that is the base one
        public static string _ID => "mod_Sniper";

        /// <summary>
        /// The field is readonly and set only in the constructor, so it keeps the value for the
        /// module level current at that moment.
        /// </summary>
        readonly float _bonusDamagePerTileDistance;
        
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_Sniper_name",
            description: $"WP_Sniper_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.ONE_TILE);

        /// <summary>
        /// The constructor is private; New calls it, so the bonus is read whenever a new instance
        /// is created.
        /// </summary>
        SniperWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) 
        {
            // The key is the module's ID followed by its level as text, and the value is the
            // bonus-damage column of that row in the enemies' weapons dictionary.
            _bonusDamagePerTileDistance = ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.enemiesWeaponsSADictionary, ID + moduleLevel.ToString(), (int)ModuleStatsFormulaType.BONUS_DAMAGE);
        }

        public static AttackModuleEntity New()
        {
            return new SniperWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)     // Command for an attack on it's own
        {
            // A radius of 0 at the selected tile, so a single tile receives the boosted damage.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)      // Command that an attack will execute
        {
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Rounded half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            // These are distances along each grid axis, and the grid's y is compared as the world
            // z.
            float distanceX = Mathf.Abs(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition().x - selectedTilePosition.x);
            float distanceZ = Mathf.Abs(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition().y - selectedTilePosition.y);
            float distanceMultiplierCounter = 0;
            // Only one axis counts: the x distance if it is nonzero, otherwise the z distance. A
            // target at the same tile gives 0 and no bonus. For a diagonal target, both distances
            // are positive, but only x is used.
            if (distanceX > 0)
            {
                distanceMultiplierCounter = distanceX;
            }
            else
            {
                distanceMultiplierCounter = distanceZ;
            }
            // For example, a bonus of 0.125 per tile at a distance of 4 gives 1 + 0.5 = 1.5. An
            // attacker damage of 5 then becomes CeilToInt(7.5) = 8 in the damage command.
            float bonusDamageEffectMultiplier = 1 + (_bonusDamagePerTileDistance * distanceMultiplierCounter);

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

                // Charging time
                new PlaySoundCommand(0, "rbt_charge_attack_sound"),
                new CommandWait(0.3f),
                new PlaySoundCommand(0, "rbt_charge_attack_sound"),
                new CommandWait(0.3f),

                // - SFX and Animation-
                new PlaySoundCommand(0, "modWP_Sniper_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                
                // - Camera interaction - 
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f),
                
                // - VFX instance -
                new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_sniperProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity),
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_sniperHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity),
                new PlaySoundCommand(0, "impact_sniper_sound1"),

                // - Number of tiles to damage. AI paint way to attack -
                new PaintTilesToAttackEnemiesCommand(0, tileToPaint),

                // - Attack tiles - 
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, Mathf.CeilToInt(attacker.GetCurrentCharacterDamage() * bonusDamageEffectMultiplier), selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated),
                new CommandDeleteInvencibility(0, tileToPaint),
            };

            // Before the shot there are two charge sounds, each followed by a 0.3 wait. The damage
            // command receives the computed value instead of the attacker's plain damage, while
            // heat still uses the unboosted biome-scaled amount.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross around the attacker, sized by the current range stat, with its
            // own flag pattern.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, true, true, false, false, false, true);
        }

    }
}
