/*
 * Builds a long-range, lobbed boss shot. The target can be any tile in a radius-8 rhombus around
 * the attacker, and the hit covers radius 1 around that tile. The impact area is computed once and
 * shared by every later step. A projectile following a ParableTrail flies to the target at
 * projectileVelocity. It is followed by fire tiles, an impact sound, a shake, the damage, the hit
 * effect, invincibility removal and the clearing of the warning paint.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2HotBarrageWeaponEntity: AttackModuleEntity
    {
        public static string _ID { get => "rbt_Boss2HotBarrage";}
        /// <summary>
        /// Stored by the base class. The camera move and the projectile both read it back as
        /// projectileVelocity.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int WEAPON_IMPACT_AREA = 1;
        /// <summary>
        /// Reach of the rhombus range preview around the attacker.
        /// </summary>
        private const int RADIUS = 8;

        public static readonly AttackModuleData DATA = new(_ID, "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.ONE_TILE);

        private Boss2HotBarrageWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2HotBarrageWeaponEntity();
        }
        
        /// <summary>
        /// Supplies the trail for the projectile spawned in GetCommandAttacks.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new ParableTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The impact covers radius 1 around the selected tile.
            return new RadiusCommand(0f, attacker, selectedTilePosition, 1, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> attackImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            
            List<Command> commandList = new List<Command>();
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, true));
            // Only the torso turns toward the target before firing.
            commandList.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            commandList.Add(new PlaySoundCommand(0f, "modWP_AtomicHeavy_sound",
                false));
            commandList.Add(new PlayAnimationCommand(0f, attacker, "barrage"));
            commandList.Add(new CommandScreenShake(0f, 0.3f, 0.1f,
                50f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commandList.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            
            // The projectile is given the trail from GetAttackEffectAnimation, and the same
            // velocity as the camera move queued just before it.
            commandList.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss2HotBarrageFireShotProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity,true));
            // The tiles are set on fire before the damage command is queued.
            commandList.Add(new SetFireTilesCommands(0f, attackImpactArea));
            commandList.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_ATOMIC_LIST_SOUNDS,
                false));
            commandList.Add(new CommandScreenShake(0f, 0.4f, 0.3f, 40f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commandList.Add(new Commands.ModuleAttackInPositionCommand(0f, attackImpactArea, attacker, selectedTilePosition));
            // Hit effect half a unit above the target, with grid y mapped to world z and no
            // rotation.
            commandList.Add(new CommandInstantiateFX(0f, attacker.transform, 
                RepresentationPool.instance.fx_boss2HotBarrageFireShotHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));
            commandList.Add(new CommandDeleteInvencibility(0f, attackImpactArea));
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, false));

            return commandList;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The rhombus of radius 8 is centred on the attacker and bounds where the target can
            // be chosen.
            return new RhombusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false,
                false, true, false);
        }
    }
}
