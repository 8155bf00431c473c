/*
 * Defines an enemy laser that hits a line of three tiles toward the selected tile, which is chosen
 * from a cross of radius three around the attacker. GetCommandAttacks takes the line's tiles via
 * PeekGizmo and returns an ordered list. The list paints the tiles, turns and animates the
 * attacker, shakes and moves the camera, wraps a looped sound around the beam effect, applies
 * damage, clears invincibility and removes the paint.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class ChargeLaserWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_ChargeLaser";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"", "",
            AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        private const float BASE_PROJECTILE_VELOCITY = 2.0f;
        /// <summary>
        /// Length of the impact line. It is separate from RADIUS, which sizes only the range cross.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 3;
        private const int RADIUS = 3;
        
        private ChargeLaserWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new ChargeLaserWeaponEntity();
        
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
            => new LineCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA ,false, true, false, true, false, false);
            
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Straight-line distance in tiles from the attacker to the target. For example, (0,0)
            // to (3,4) gives 5, and half of that, 2.5, is passed to the camera move.
            float timeToTravel =  (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

            var result = new List<Command>();
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            
            result.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            result.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            result.Add(new CommandScreenShake(0, 2.0f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add( new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                selectedTilePosition, timeToTravel/2, 2.25f));
            
            // The loop starts just before the line renderer command and is stopped right after it,
            // so the sound spans the beam. The line renderer receives the impact tiles to draw
            // across.
            result.Add(new PlayLoopedSoundCommand(0f, "rbt_Beam Laser_attack_sound"));
            result.Add(new InstantiateLineRendererCommand(2, attacker,RepresentationPool.instance.fx_ChargerLineProjectile, weaponImpactArea));
            result.Add(new StopLoopedSoundCommand(0f));
            
            // Damage uses the same tiles the beam was drawn over.
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            return result;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, true, false, true, false, true);
    }
}
