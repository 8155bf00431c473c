/*
 * Builds an upgraded boss nova that bursts out from the attacker's own tile and damages the tiles
 * in a radius of 3 around it. Range and impact are the same RadiusCommand centred on the attacker.
 * The selected tile therefore only sets which way the boss faces and is passed to the damage
 * command; it does not move the area. GetCommandAttacks peeks that area once and uses it for
 * highlighting, damage and clearing invincibility. The camera stays on the attacker instead of
 * travelling to a target.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2HotNovaUpgradedWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        private Boss2HotNovaUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss2HotNovaUpgradedWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.DIAMOND);

        public static string _ID
        {
            get { return "rbt_Boss2HotNovaUpgraded"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int RADIUS = 3;
        #endregion

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        /// <summary>
        /// selectedTilePosition is not used here; the area is centred on the attacker's
        /// GetCharacterPosition with RADIUS 3.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var gizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            var distance =
                (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition)
                .magnitude;
            var listAux = new List<Command>();

            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, true));
            listAux.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "nova"));
            listAux.Add(new CommandScreenShake(0, 2, .3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The start and end positions are both the attacker's position, so the camera does not
            // travel toward the selected tile.
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), projectileVelocity, 7));
            listAux.Add(new PlaySoundCommand(0, "modSP_FireMonger_sound"));
            // The effect spawns at the attacker's world position but keeps the prefab's own
            // rotation from RepresentationPool, not the attacker's.
            listAux.Add(new CommandInstantiateFX(2.0f, attacker.transform, RepresentationPool.instance.fx_boss2HotNova, 
                                    attacker.transform.position, RepresentationPool.instance.fx_boss2HotNova.transform.rotation));
            listAux.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_LASER_LIST_SOUNDS));
            // Damage covers the circle around the attacker; selectedTilePosition is only passed
            // along.
            listAux.Add(new ModuleAttackInPositionCommand(0, gizmoTilesList, attacker, selectedTilePosition));
            listAux.Add(new CommandDeleteInvencibility(0,gizmoTilesList));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, false));

            return listAux;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Builds exactly the same command as GetWeaponImpactAreaCommand, so the range preview
            // matches the area that is hit.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
        }
    }
}
