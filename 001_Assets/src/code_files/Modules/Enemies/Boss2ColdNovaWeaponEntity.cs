/*
 * Builds a boss attack that strikes every tile within radius 2 of the attacker. The boss turns
 * toward the selected tile, but the blast is not aimed at it. Every step that needs the area calls
 * GetWeaponImpactAreaCommand again. Each call builds a new RadiusCommand from the attacker's
 * position at the moment the list is built, and nothing queued here moves the attacker before the
 * calls run. After the damage, the invincibility removal, the idle animation and the 9999 heat
 * removal run before the warning paint is cleared.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2ColdNovaWeaponEntity: AttackModuleEntity
    {
        public static string _ID { get => "rbt_Boss2ColdNova";}
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Radius used by both the impact command and the range command around the attacker.
        /// </summary>
        private const int RADIUS = 2;

        public static readonly AttackModuleData DATA = new(_ID, "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.DIAMOND);

        private Boss2ColdNovaWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2ColdNovaWeaponEntity();
        }
        
        /// <summary>
        /// No travelling projectile; the nova effect is spawned directly on the attacker.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        /// <summary>
        /// Centred on the attacker; the selected tile has no effect on which tiles are hit.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            
            float distance = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition()  - selectedTilePosition).magnitude;

            List<Command> commandList = new List<Command>();
            
            // Warning paint goes over the area before any turn or animation is queued.
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(),
                true));
            
            // The selected tile matters only here, as the direction to face, and as the position
            // passed to the damage command.
            commandList.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            
            commandList.Add(new PlayAnimationCommand(0f, attacker, "nova"));
            
            commandList.Add(new CommandScreenShake(0f, 2f, 0.3f,
                60f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            
            // Both camera positions are the attacker's tile, so the view stays on the boss rather
            // than panning toward the target.
            commandList.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), projectileVelocity, 7f));

            commandList.Add(new PlaySoundCommand(0f, "modSP_FireMonger_sound",
                false));
            
            // Placed at the attacker's transform position with the prefab's rotation. Its first
            // argument is 2f, while the neighbouring steps use 0f.
            commandList.Add(new CommandInstantiateFX(2f, attacker.transform, 
                RepresentationPool.instance.fx_boss2ColdNova, attacker.transform.position, 
                RepresentationPool.instance.fx_boss2ColdNova.transform.rotation));
            
            commandList.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_LASER_LIST_SOUNDS,
                false));
            
            // The damage, invincibility removal and final unpaint steps each take a PeekGizmo list
            // from their own newly built RadiusCommand.
            commandList.Add(new Commands.ModuleAttackInPositionCommand(0f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(), attacker,
                selectedTilePosition));
            
            commandList.Add(new CommandDeleteInvencibility(0f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo()));
            
            commandList.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            
            // Heat removal targets only the attacker, with 9999 as the amount, and follows the
            // return to idle.
            commandList.Add(new Commands.RemoveHeatToCharacterCommand(0f, attacker, 9999));
            
            
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(),
                false));
            
            return commandList;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Same arguments as the impact command, so the range preview shows the tiles the blast
            // covers.
            return new RadiusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true);

        }
    }
}
