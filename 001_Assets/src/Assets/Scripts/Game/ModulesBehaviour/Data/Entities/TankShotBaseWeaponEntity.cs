/*
 * Defines the base tank shot, which fires a projectile at one selected tile chosen within a
 * rhombus of radius four around the attacker. GetCommandAttacks takes the impact tiles via
 * PeekGizmo and returns an ordered list: paint, torso turn, sound, animation, shake, camera move,
 * moving projectile, a second shake, damage, hit effect and explosion sound. The list ends by
 * clearing invincibility and removing the paint.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class TankShotBaseWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_TankShotBase";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"WP_AtomicCannon_name", "WP_SingleTargetDescription",
            AttackModuleType.Weapon, RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        
        private const float BASE_PROJECTILE_VELOCITY = 5.0f;
        /// <summary>
        /// A radius of zero is passed to RadiusCommand, matching the ONE_TILE impact type in DATA.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0;
        private const int RADIUS = 4;

        private TankShotBaseWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new TankShotBaseWeaponEntity();

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition) => 
            new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            var result = new List<Command>();
            
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            
            // Only the torso turns, with 0.15 as the first argument.
            result.Add(new RotateCharacterTorsoCommand(0.15f, attacker, selectedTilePosition));
            result.Add(new PlaySoundCommand(0, "modWP_MissileLauncher_sound"));
            result.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            result.Add(new CommandScreenShake(0, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera moves from the attacker to the target at the same velocity the projectile
            // uses next.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity,2.25f));
            // This class has no GetAttackEffectAnimation override, so the trail comes from the
            // base class.
            result.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_tankProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            
            result.Add(new CommandScreenShake(0, 0.4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            
            // The hit effect is placed at world (x, 0.5, y) of the grid tile, after damage is
            // applied.
            result.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_tankHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));
            result.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            // The paint set at the start is removed last, after invincibility is cleared.
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            
            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
    }
}
