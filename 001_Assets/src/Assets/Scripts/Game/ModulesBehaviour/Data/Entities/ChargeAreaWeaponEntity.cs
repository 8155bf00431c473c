/*
 * Defines an enemy weapon that hits every tile within a radius of two around the attacker itself,
 * whatever tile was selected, and then roots characters in that area. GetCommandAttacks asks
 * GetWeaponImpactAreaCommand for that area and reads its tiles through PeekGizmo. It returns an
 * ordered command list: highlight the tiles, turn and animate the attacker, sound and shakes,
 * camera, effect, damage, rooting, then clear invincibility and remove the highlight. Instances
 * come only from New, because the constructor is private, and all of them share the static DATA.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class ChargeAreaWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_ChargeArea";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"", "",
            AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.DIAMOND);

        private const float BASE_PROJECTILE_VELOCITY = 3.0f;
        /// <summary>
        /// Used by both the impact command and the range command, so the area shown as range is the
        /// same area that gets hit.
        /// </summary>
        private const int RADIUS = 2;

        private ChargeAreaWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new ChargeAreaWeaponEntity();
        
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();
        /// <summary>
        /// The selected tile is ignored here: the area is centred on the attacker's current
        /// position.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition) =>
            new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
            
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The painting, the damage, the rooting and the invincibility clearing below all use
            // this one tile list, so what is highlighted is exactly what is hit.
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            
            var result = new List<Command>();
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            
            result.Add(new RotateCharacterCommand(0, attacker,selectedTilePosition));
            result.Add(new PlayAnimationCommand(0, attacker,"shoot"));
            result.Add(new PlaySoundCommand(0, "rbt_charger area_attack_sound"));
            result.Add(new CommandScreenShake(0, 0.4f,0.15f, 60,true, attacker.currentLevelReferences.currentCameraBehaviour));
            
            // Start and end are both the attacker's position, because the area is centred on the
            // attacker rather than on the selected tile.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                projectileVelocity, 3));
            result.Add(new CommandInstantiateFX(1.2f, attacker.transform,RepresentationPool.instance.fx_ChargerAreaProjectile, attacker.transform.position, RepresentationPool.instance.fx_ChargerAreaProjectile.transform.rotation));
            
            result.Add(new CommandScreenShake(0, 0.5f,0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));

            // Damage is applied before rooting, and invincibility is cleared only after both. The
            // highlight painted at the start is removed last.
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new SetRootedCharacterInAreaCommand(0, weaponImpactArea));
            
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            return result;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
    }
}
