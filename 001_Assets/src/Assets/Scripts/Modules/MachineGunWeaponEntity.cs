/*
 * Builds the machine gun's attack as two bursts of six jittered projectiles each, followed by the
 * gameplay effects. GetCommandAttacks reads the impact tiles once. The first burst targets the
 * first tile and the second burst targets the second tile, or the first tile again when only one
 * exists. Unlike the list-initializer weapons, it appends commands one by one and adds the
 * overheat effect only when needed, with no wait otherwise. Heat is applied before damage, then
 * invincibility is removed.
 */
using System.Collections.Generic;
using UnityEngine;
using Modules.Commands;
using static UnityEngine.GraphicsBuffer;
namespace Modules
{
    public class MachineGunWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "mod_MachineGun";

        public static readonly AttackModuleData DATA = new(_ID, "WP_MachineGun_name", "WP_MachineGun_description",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.LINE);


        /// <summary>
        /// High starting speed of 20; the camera follows at half of projectileVelocity.
        /// </summary>
        const float BASE_PROJECTILE_VELOCITY = 20;
        MachineGunWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {

        }
        public static AttackModuleEntity New()
        {
            return new MachineGunWeaponEntity();
        }
        /// <summary>
        /// Impact is the selected tile plus the one behind it. GetCommandAttacks indexes
        /// areaTiles[0] and, when present, areaTiles[1].
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new OneTileAndBehindCommand(0, attacker, selectedTilePosition, false, true, true);
        }
        public override List<Command> GetCommandAttacks(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Must hold at least one tile, since both bursts read areaTiles[0] without a check.
            var areaTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Reused for each shot's jittered target point.
            Vector2 randomTile;
            List<Command> commands = new();
            // Heat is HeatToAddToTarget times the biome multiplier, rounded. For example, 10 ×
            // 1.25 = 12.5 becomes 12.
            var biomeHeat = Mathf.RoundToInt(HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            commands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, areaTiles, true));
            // Torso rotation takes a 0.1 delay here, where the other weapons use 0.
            commands.Add(new RotateCharacterTorsoCommand(0.1f, attacker, selectedTilePosition));
            // Only adds the charge effect when overheated in preview. There is no fallback wait,
            // so the list is one entry shorter otherwise.
            if(attacker.MyCharacterEntity.IsOverheatedInPreview)
                commands.Add(new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation));
            commands.Add(new CommandScreenShake(0, 0.6f, 0.1f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera travels at half the projectile speed, so 10 with the base value of 20.
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                selectedTilePosition,
                projectileVelocity / 2, 2.25f));
            // Two bursts, with i of 0 and 1.
            for (int i = 0; i < 2; i++)
            {
                commands.Add(new PlaySoundCommand(0, "modWP_MachineGun1_sound"));
                commands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
                // The first burst (i = 0) always hits areaTiles[0]. The second goes to
                // areaTiles[1] unless the area held only one tile, which avoids an out-of-range
                // index.
                if (i % 2 == 0 || areaTiles.Count == 1)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // Jitters each shot by up to 0.3 on each axis. For example, tile (3,5)
                        // yields a target with x in 2.7–3.3 and y in 4.7–5.3.
                        randomTile = new Vector2(areaTiles[0].myEntity.GetTileCoordinates().x + Random.Range(-.3f, .3f),
                        areaTiles[0].myEntity.GetTileCoordinates().y + Random.Range(-.3f, .3f));
                        commands.Add(new CommandInstantiateMovableFX(0.08f, attacker, RepresentationPool.instance.fx_machinegunProjectile, GetAttackEffectAnimation(), randomTile, projectileVelocity, true));
                        // The hit flash is placed at the tile's exact centre at height 0.5, not at
                        // the jittered point.
                        commands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_machinegunHit, new Vector3(areaTiles[0].myEntity.GetTileCoordinates().x, 0.5f, areaTiles[0].myEntity.GetTileCoordinates().y), Quaternion.identity));
                    }

                    // Short pause closing each burst.
                    commands.Add(new CommandWait(0.1f));
                }
                else
                {
                    // Mirror of the first branch for the tile behind the target.
                    for (int k = 0; k < 6; k++)
                    {
                        randomTile = new Vector2(areaTiles[1].myEntity.GetTileCoordinates().x + Random.Range(-.3f, .3f),
                        areaTiles[1].myEntity.GetTileCoordinates().y + Random.Range(-.3f, .3f));
                        commands.Add(new CommandInstantiateMovableFX(0.08f, attacker, RepresentationPool.instance.fx_machinegunProjectile, GetAttackEffectAnimation(), randomTile, projectileVelocity, true));
                        commands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_machinegunHit, new Vector3(areaTiles[1].myEntity.GetTileCoordinates().x, 0.5f, areaTiles[1].myEntity.GetTileCoordinates().y), Quaternion.identity));
                    }
                    commands.Add(new CommandWait(0.1f));
                }
                // One random bullet impact sound per burst.
                commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_BULLET_LIST_SOUNDS));
            }
            commands.Add(new PaintTilesToAttackEnemiesCommand(0, areaTiles, false));
            // Heat is added before the damage command, the reverse of the order the other weapons
            // use.
            commands.Add(new AddHeatToCharacterInAreaCommand(0, areaTiles, biomeHeat));
            commands.Add(new ModuleAttackInPositionCommand(0, areaTiles, attacker, selectedTilePosition));
            commands.Add(new CommandDeleteInvencibility(0,areaTiles));
            return commands;
        }
        public override Command GetWeaponRangeAreaCommand(Characters.CharacterBehaviour attacker)
        {
            // Range is a rhombus around the attacker sized by currentModuleStats.range, with the
            // same flags as the missile launcher's range.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
              currentModuleStats.range, false, true, true, false);
        }
    }
}
