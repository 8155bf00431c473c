/*
 * Defines an enemy flamethrower whose range is a cross of radius two around the attacker and whose
 * hit is a cone toward the selected tile. GetCommandAttacks builds the cone once and takes its
 * tiles through PeekGizmo. It returns an ordered list that paints the tiles, turns and animates
 * the attacker, plays shake, sound, camera move and effect, applies damage, adds heat in the cone,
 * clears invincibility and removes the paint. New is the only way to create an instance.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class ChargeFlameThrowerWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_ChargeFlameThrower";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"", "",
            AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.CONE);

        private const float BASE_PROJECTILE_VELOCITY = 2.0f;
        private const int RADIUS = 2;
        /// <summary>
        /// Passed with the cone tiles to the heat command, which runs after the damage command.
        /// </summary>
        private const int HEAT_TO_ADD_WHEN_ATTACK = 100;

        private ChargeFlameThrowerWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new ChargeFlameThrowerWeaponEntity();
        
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();
        /// <summary>
        /// The range is centred on the attacker, but the cone is anchored at the selected tile,
        /// using the same RADIUS.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
            => new ConeCommand(0, attacker, selectedTilePosition, RADIUS ,false, true, false);
        
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            var result = new List<Command>();
            
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            result.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            result.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            result.Add(new CommandScreenShake(0, 0.4f, 0.15f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new PlaySoundCommand(0, "modWP_Flamethrower_sound"));
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                selectedTilePosition,projectileVelocity, 2.25f));
            // The effect spawns at the attacker's module spawn transform, not at the target.
            result.Add(new CommandInstantiateFX(1.5f, attacker.ActiveModuleProyectileSpawnTransform,RepresentationPool.instance.fx_ChargerFlamethrowerProjectile));
            result.Add(new CommandScreenShake(0, 0.5f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_FIRE_LIST_SOUNDS));
            // Runs after damage and before invincibility is cleared, on the same tile list that
            // was painted at the start.
            result.Add(new AddHeatToCharacterInAreaCommand(0, weaponImpactArea, HEAT_TO_ADD_WHEN_ATTACK));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, true, false, true, false, true);
    }
}
