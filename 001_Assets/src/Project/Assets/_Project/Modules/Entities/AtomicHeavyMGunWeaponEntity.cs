/*
 * Defines a weapon module that fires five volleys at the selected tile and its neighbouring side
 * tiles. Each volley sends one projectile and one hit FX to every non-null impact tile.
 * GetCommandAttacks resolves the impact tiles once, builds the volleys in a loop, and then queues
 * the module attack, the heat change and the invincibility removal a single time after all
 * volleys. The camera moves at one fifth of the projectile speed so that it does not rush ahead of
 * the burst.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules
{
    public class AtomicHeavyMGunWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// At 15, the camera speed works out to 15 / 5 = 3, while each projectile travels at the
        /// full 15.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 15f;

        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID, 
            moduleName: "WP_AtomicHeavyMG_name",
            description: "WP_AtomicHeavyMG_description", 
            type: AttackModuleType.Weapon, 
            rangeType: RepresentationPool.RangeType.DIAMOND, 
            impactType : RepresentationPool.ImpactType.THREE_TILES
        );

        public static string _ID => "mod_AtomicHeavyMG";

        private AtomicHeavyMGunWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New() => new AtomicHeavyMGunWeaponEntity();

        /// <summary>
        /// Impact tiles are the selected tile plus its sides, matching THREE_TILES in DATA.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new OneTileAndSidesCommand(0, attacker, selectedTilePosition, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var attackCommands = new List<Command>();

            // Shared by every volley and by the final area commands.
            List<TileBehaviour> impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            // Heat is scaled by the biome multiplier once and applied once, not once per volley.
            var heatToAdd = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,impactTiles,true));
            attackCommands.Add(new RotateCharacterTorsoCommand(0.1f, attacker, selectedTilePosition));
            
            // Unlike the other modules, nothing is queued when the preview is not overheated, so
            // there is no 0.2 wait.
            if (attacker.MyCharacterEntity.IsOverheatedInPreview)
            {
                attackCommands.Add(new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform,
                    RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position,
                    attacker.ActiveModuleProyectileSpawnTransform.rotation));
            }
            attackCommands.Add(new CommandScreenShake(0f, 0.6f, 0.1f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera speed is divided by 5, giving 3 for the base velocity of 15.
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity / 5,
                2.25f));

            // Each of the 5 passes adds a sound, an animation, a projectile per tile, a 0.08 wait,
            // a hit FX per tile and an impact sound. With three non-null tiles, that is 10
            // commands per volley and 50 in total.
            for (int i = 0; i < 5; i++)
            {
                attackCommands.Add(new PlaySoundCommand(0f, "modWP_AtomicHeavy_sound"));
                attackCommands.Add(new PlayAnimationCommand(0f, attacker, "shoot"));

                for (int j = 0; j < impactTiles.Count; j++)
                {
                    // Null entries in the impact list are skipped, so an edge tile simply gets no
                    // projectile.
                    if (impactTiles[j] != null)
                    {
                        // Projectiles aim at each tile's own coordinates, not at the selected
                        // tile, so the side tiles receive their own shots.
                        attackCommands.Add(new CommandInstantiateMovableFX(0f, attacker, RepresentationPool.instance.fx_atomicHeavyMGProjectile, GetAttackEffectAnimation(),
                            impactTiles[j].myEntity.GetTileCoordinates(), projectileVelocity, true));
                    }
                }
                
                // This short gap separates the launch from the hits within a volley.
                attackCommands.Add(new CommandWait(0.08f));
            
                for (int j = 0; j < impactTiles.Count; j++)
                {
                    if (impactTiles[j] != null)
                    {
                        // The hit FX goes to each non-null tile at height 0.5, with grid y used as
                        // world z.
                        attackCommands.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_atomicHeavyMGHit, new Vector3(impactTiles[j].myEntity.GetTileCoordinates().x, 0.5f, impactTiles[j].myEntity.GetTileCoordinates().y), Quaternion.identity));
                    }
                }
                
                attackCommands.Add(new PlayRandomSoundFromList(0f,SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));
            }
            
            // Gameplay effects begin only after the final volley and the removal of the highlight.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0f,impactTiles,false));

            // The attack is queued once for the whole burst, on the full impact list.
            attackCommands.Add(new ModuleAttackInPositionCommand(0f, impactTiles, attacker, selectedTilePosition));
            attackCommands.Add(new AddHeatToCharacterInAreaCommand(0f, impactTiles, heatToAdd));
            attackCommands.Add(new CommandDeleteInvencibility(0f, impactTiles));

            return attackCommands;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Shares the same rhombus range, with the constant 3, as the other atomic weapons
            // here.
            return new RhombusWithMinimumAreaCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                currentModuleStats.range, 3);
        }
    }
}
