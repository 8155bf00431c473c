/*
 * Builds a boss flame attack. A cone of size 3 is aimed from the attacker toward the chosen tile,
 * and the tile must lie inside a cross of radius 3 around the boss. The impact area is computed
 * once and shared by the paint, damage, heat, invincibility and unpaint steps. The flame effect
 * spawns at the attacker's projectile spawn point. A one-unit wait separates the spawn from the
 * flame sound, the shake and the damage. Every character in the cone then has 100 heat added.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2HotFlamethrowerWeaponEntity: AttackModuleEntity
    {
        public static string _ID { get => "rbt_Boss2HotFlamethrower";}
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Arm length of the cross-shaped range preview around the attacker.
        /// </summary>
        private const int RADIUS = 3;
        /// <summary>
        /// Heat amount handed to AddHeatToCharacterInAreaCommand for the characters in the cone.
        /// </summary>
        private const int HEAT_TO_ADD_WHEN_ATTACK = 100;

        public static readonly AttackModuleData DATA = new(_ID, "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.CONE);

        private Boss2HotFlamethrowerWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2HotFlamethrowerWeaponEntity();
        }
        
        /// <summary>
        /// No travelling projectile; the flame effect is spawned directly at the spawn transform.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        /// <summary>
        /// Cone of size 3, built from the attacker toward the selected tile.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new ConeCommand(0f, attacker, selectedTilePosition, 3, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> attackImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            
            List<Command> commandList = new List<Command>();
            
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, true));
            
            // The whole body turns toward the target before the flamethrower animation.
            commandList.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            
            commandList.Add(new PlayAnimationCommand(0f, attacker, "flamethrower"));
            
            commandList.Add(new CommandScreenShake(0f, 0.4f, 0.15f, 60f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            
            commandList.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));

            // The position and rotation are read from the spawn transform when the list is built,
            // before the queued turn runs.
            commandList.Add(new CommandInstantiateFX(0f, attacker.transform, 
                RepresentationPool.instance.fx_boss2HotFlamethrower, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation));

            // Delay between the flame effect appearing and the flame sound, shake and damage.
            commandList.Add(new CommandWait(1f));
            
            // The flame sound is the only sound in this list given 1f as its first argument.
            commandList.Add(new PlaySoundCommand(1f,"modWP_Flamethrower_sound", false));
            
            commandList.Add(new CommandScreenShake(0f, 0.5f, 0.3f, 60f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commandList.Add(new Commands.ModuleAttackInPositionCommand(0f, attackImpactArea, attacker,
                selectedTilePosition));
            commandList.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_FIRE_LIST_SOUNDS,
                false));
            
            // Runs after the damage and the impact sound, and covers every character standing in
            // the cone.
            commandList.Add(new Commands.AddHeatToCharacterInAreaCommand(0f, attackImpactArea, 
                HEAT_TO_ADD_WHEN_ATTACK));
            
            commandList.Add(new CommandDeleteInvencibility(0f, attackImpactArea));
            
            commandList.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            
            
            // Clears the warning paint as the last step.
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, false));

            return commandList;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Cross of radius 3 centred on the attacker, built with the longer argument list, so
            // targets lie along its arms.
            return new CrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, true , false, true, false, true);
        }

    }
}
