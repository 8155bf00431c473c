/*
 * Defines the ballistic shield ability, an attack module whose private constructor leaves New as
 * the only way to get one. Its range is a radius around the attacker, sized by the current module
 * stats. Its impact area is a zero-radius RadiusCommand on the chosen tile. GetCommandAttacks
 * turns that area into an ordered command list: highlight the tiles, turn and animate the
 * attacker, move the camera, remove heat, delete rooted characters, make the area invincible, then
 * clear the highlight.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules
{
    public class BallisticShieldAbilityEntity : AttackModuleEntity
    {
        public static string _ID => "mod_BallisticShield";
        
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "SA_BallisticShield_name", "SA_BallisticShield_description",
            AttackModuleType.Ability, RepresentationPool.RangeType.ONE_TILE, RepresentationPool.ImpactType.ONE_TILE);
        
        /// <summary>
        /// Zero velocity is passed to the base constructor, matching the NoTrail effect returned
        /// below.
        /// </summary>
        public const float BASE_PROJECTILE_VELOCITY = 0f;
 
        private BallisticShieldAbilityEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new BallisticShieldAbilityEntity();
        }
        
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The tiles are computed once, so the highlight, deletion, invincibility and
            // unhighlight steps all act on the same area.
            var tiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            var commands = new List<Command>
            {
                new PaintTilesToAttackEnemiesCommand(0.25f, tiles, true),
                new RotateCharacterTorsoCommand(0,attacker, selectedTilePosition),
                new PlaySoundCommand(0, "modSP_BallicticShield_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f),
                new CommandWait(0.25f),
                new Modules.Commands.RemoveHeatToCharacterCommand(0, attacker, attacker.GetCurrentCharacterDamage()),
                new DeleteRootedCharacterCommand(0, tiles),
                new Modules.Commands.SetInvincibleInAreaCommand(0, tiles),
                new PaintTilesToAttackEnemiesCommand(0.25f, tiles, false),
            };
            return commands;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range);
        }
    }
}
