/*
 * Builds an upgraded boss barrage that lobs an ice shot on a parabolic trail at a chosen tile. The
 * shot turns a circle of tiles to ice, turns a smaller circle to fire, and damages the ice circle.
 * Both circles come from a RadiusCommand around the same selected tile: radius 1 for fire and
 * radius 2 for ice. Only the ice circle is reported by GetWeaponImpactAreaCommand, so it is the
 * area highlighted, damaged and cleared of invincibility. The range is a rhombus of radius 8
 * around the attacker.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2HotBarrageUpgradedWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        private Boss2HotBarrageUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss2HotBarrageUpgradedWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND, 
            RepresentationPool.ImpactType.ONE_TILE);

        public static string _ID
        {
            get { return "rbt_Boss2HotBarrageUpgraded"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// The fire radius (1) is smaller than the ice radius (2). Only the ice radius is exposed
        /// through GetWeaponImpactAreaCommand.
        /// </summary>
        private const int WEAPON_IMPACT_AREA_INTERIOR_FIRE_CIRCLE = 1;
        private const int WEAPON_IMPACT_AREA_EXTERIOR_ICE_CIRCLE = 2;
        private const int RADIUS = 8;
        #endregion

        #region INHERITED METHODS
        /// <summary>
        /// ParableTrail is passed to CommandInstantiateMovableFX below, giving the ice shot a
        /// parabolic path instead of the base trail.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new ParableTrail();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA_EXTERIOR_ICE_CIRCLE, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            
            // The fire circle is built directly, with the same flags as the impact command but a
            // smaller radius. It never goes through GetWeaponImpactAreaCommand, so callers of that
            // method see only the ice circle.
            var fireCircleGizmoTilesList = new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA_INTERIOR_FIRE_CIRCLE, false, true, true).PeekGizmo();
            var iceCircleGizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            var listAux = new List<Command>();

            // Highlighting uses the ice list, and the same list is un-highlighted as the last
            // step.
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, iceCircleGizmoTilesList, true));
            listAux.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            listAux.Add(new PlaySoundCommand(0, "modWP_AtomicHeavy_sound"));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "barrage"));
            listAux.Add(new CommandScreenShake(0, .3f, .1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            listAux.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss2HotBarrageIceShotProjectileUpgraded, 
            GetAttackEffectAnimation(), selectedTilePosition,  projectileVelocity));
            // Ice is queued before fire, so on any tile that appears in both lists the fire
            // command comes later.
            listAux.Add(new SetIceTilesCommands(0, iceCircleGizmoTilesList));
            listAux.Add(new SetFireTilesCommands(0, fireCircleGizmoTilesList));
            listAux.Add(new CommandScreenShake(0, .4f, .3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_boss2HotBarrageIceShotHitUpgraded, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            listAux.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            // Damage uses the ice list only. Tiles that appear only in the fire list are not
            // passed to this command.
            listAux.Add(new ModuleAttackInPositionCommand(0, iceCircleGizmoTilesList, attacker, selectedTilePosition));
            listAux.Add(new CommandDeleteInvencibility(0, iceCircleGizmoTilesList));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, iceCircleGizmoTilesList, false));

            return listAux;
        }
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Targetable tiles form a rhombus of RADIUS 8 around the attacker's current position.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS);
        }
        #endregion
    }
}
