/*
 * Builds the proton gun's attack as an ordered list of commands: one projectile, one hit, then
 * damage, heat and invincibility removal. GetCommandAttacks takes its tiles once from
 * GetWeaponImpactAreaCommand, which uses a diagonal pattern around the selected tile. The same
 * tiles feed every tile-based command. The selectable range is a radius around the attacker sized
 * by currentModuleStats.range.
 */
using System.Collections.Generic;
using UnityEngine;
using Modules.Commands;
using static UnityEngine.GraphicsBuffer;
namespace Modules
{
    public class ProtonGunWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "mod_ProtonGun";

        public static readonly AttackModuleData DATA = new(_ID, "WP_ProtonGun_name", "WP_ProtonGun_description",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.X_SHAPE);

        /// <summary>
        /// Starting projectile speed handed to the base; the camera move and projectile read
        /// projectileVelocity.
        /// </summary>
        const float BASE_PROJECTILE_VELOCITY = 5;
        /// <summary>
        /// Private, so New is the only way to create one.
        /// </summary>
        ProtonGunWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {

        }
        public static AttackModuleEntity New()
        {
            return new ProtonGunWeaponEntity();
        }
        /// <summary>
        /// Impact tiles come from a DiagonalsCommand of size 1 around the selected tile. Those
        /// tiles receive the marking, damage and heat.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new DiagonalsCommand(0, attacker, selectedTilePosition, 1, false, true, true, true, true,false);
        }
        public override List<Command> GetCommandAttacks(Characters.CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var areaTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Heat is HeatToAddToTarget times the biome multiplier, rounded. For example, 10 ×
            // 1.25 = 12.5 becomes 12.
            var biomeHeat = Mathf.RoundToInt(HeatToAddToTarget * Characters.CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            // The overheat preview selects a charge effect in place of a 0.2 wait. The projectile
            // follows the base trail. Tiles are unmarked after the hit effect and before damage is
            // dealt.
            List<Command> commands = new List<Command>
            {
                new PaintTilesToAttackEnemiesCommand(0.25f, areaTiles, true),
                new RotateCharacterTorsoCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation)
                :new CommandWait(0.2f),
                new PlaySoundCommand(0, "modWP_ProtonGun_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                new CommandScreenShake(0, .3f, .1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                selectedTilePosition, projectileVelocity, 2.25f),
                new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_protonGunProjectile,
                GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true),
                new CommandScreenShake(0, .4f, .3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0,attacker.transform, RepresentationPool.instance.fx_protonGunHit, new Vector3(selectedTilePosition.x,0.5f,selectedTilePosition.y), Quaternion.identity),
                new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS),
                new PaintTilesToAttackEnemiesCommand(0, areaTiles, false),
                new ModuleAttackInPositionCommand(0, areaTiles, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0,areaTiles,biomeHeat),
                new CommandDeleteInvencibility(0,areaTiles)
            };
            return commands;
        }
        /// <summary>
        /// Range is a RadiusCommand from the attacker's current position using
        /// currentModuleStats.range.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(Characters.CharacterBehaviour attacker)
        {
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                currentModuleStats.range, true, true, false);
        }
    }
}
