/*
 * Defines an enemy scorpion strike that hits a widened line at the selected tile, which is chosen
 * within a radius of one around the attacker. GetCommandAttacks takes the wide line's tiles via
 * PeekGizmo and returns an ordered list. The list turns the attacker, paints the tiles, plays
 * sound and animation, spawns an effect at the module spawn point, shakes and moves the camera,
 * applies damage, clears invincibility and removes the paint.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class ScorpionWideWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 3.0f;
        private const int WEAPON_RANGE_LONG = 1;
        private const int RADIUS_HORIZONTAL = 1;
        /// <summary>
        /// RADIUS_HORIZONTAL and RADIUS are the two sizes passed to WideLineCommand.
        /// RADIUS_HORIZONTAL also sizes the range radius.
        /// </summary>
        private const int RADIUS = 1;
        public static string _ID => "rbt_ScorpionWide";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID," ", " ",
            AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.THREE_TILES);

        private ScorpionWideWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new ScorpionWideWeaponEntity();
        
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();
        /// <summary>
        /// The wide line is anchored at the selected tile, not at the attacker.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
           => new WideLineCommand(0, attacker, selectedTilePosition, RADIUS_HORIZONTAL, RADIUS, true, false, false, true, true, false);

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            var result = new List<Command>();
            // Here the attacker turns before the tiles are painted.
            result.Add(new RotateCharacterCommand(0,attacker,selectedTilePosition));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            result.Add(new PlaySoundCommand(0, "modSP_CineticPunch_sound"));
            result.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            
            result.Add(new CommandInstantiateFX(0f, attacker.ActiveModuleProyectileSpawnTransform,
                RepresentationPool.instance.fx_scorpionWideProjectile));
            
            result.Add(new CommandScreenShake(0, 0.4f, 0.2f, 40, true,
                attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera moves from the attacker to the selected tile using the stored projectile
            // velocity.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
            selectedTilePosition, projectileVelocity, 2.25f));
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            // The paint is removed with 0.5 here, while the opening paint uses 0.25.
            result.Add(new PaintTilesToAttackEnemiesCommand(0.5f, weaponImpactArea, false));
            
            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS_HORIZONTAL,false, true, false);
    }
}
