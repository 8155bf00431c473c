/*
 * Defines a tank shot that hits a single selected tile and then issues a push command at it. The
 * target is chosen within a cross of radius two around the attacker. GetCommandAttacks takes the
 * impact tiles via PeekGizmo and returns an ordered list: paint, torso turn, sound, animation,
 * shake, camera move, moving projectile, a second shake, damage, hit effect and the push. The list
 * ends by clearing invincibility and removing the paint.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class TankShotPushWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_TankShotPush";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"", "", AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.ONE_TILE);
        
        private const float BASE_PROJECTILE_VELOCITY = 5.0f;
        private const int WEAPON_IMPACT_AREA = 0;
        /// <summary>
        /// Radius of the range cross only; the hit uses WEAPON_IMPACT_AREA.
        /// </summary>
        private const int RADIUS = 2;

        private TankShotPushWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new TankShotPushWeaponEntity();

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition) =>
            new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            
            var result = new List<Command>();
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            
            result.Add(new RotateCharacterTorsoCommand(0.15f, attacker, selectedTilePosition));
            result.Add(new PlaySoundCommand(0, "modWP_TankPush_sound"));
            result.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            result.Add(new CommandScreenShake(0, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            // The trail passed here comes from the base class's GetAttackEffectAnimation, which
            // this class does not override.
            result.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_tankPushProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            
            result.Add(new CommandScreenShake(0, 0.4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            
            // The hit effect is placed at world (x, 0.5, y) of the selected grid tile.
            result.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_tankPushHit, 
                new Vector3(selectedTilePosition.x,0.5f,selectedTilePosition.y),Quaternion.identity));
            // The push runs at the selected tile after damage and the hit effect, with 3 as its
            // last argument. Invincibility is cleared only after the push.
            result.Add(new PushCharacterCommand(attacker, selectedTilePosition, 3));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            
            return result;
        }

        /// <summary>
        /// The base shot's range is a rhombus, but this range is a cross of radius two.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false, true, false, false);
    }
}
