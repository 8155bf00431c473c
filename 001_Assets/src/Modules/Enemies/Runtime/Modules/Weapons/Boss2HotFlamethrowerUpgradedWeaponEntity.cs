/*
 * Builds an upgraded boss flamethrower that sprays a cone from the attacker toward a chosen tile,
 * damages the cone and then adds heat to characters in it. GetWeaponRangeAreaCommand offers a
 * cross of RADIUS 4 around the attacker to pick a direction from. GetWeaponImpactAreaCommand turns
 * the chosen tile into a cone of the same reach. GetCommandAttacks peeks that cone once and reuses
 * it for highlighting, damage, heat and invincibility removal. No movable projectile is launched;
 * the flame effect is spawned at the attacker's projectile spawn transform.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2HotFlamethrowerUpgradedWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        private Boss2HotFlamethrowerUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss2HotFlamethrowerUpgradedWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.CONE);

        public static string _ID
        {
            get { return "rbt_Boss2HotFlamethrowerUpgraded"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int RADIUS = 4;
        /// <summary>
        /// This amount is passed to AddHeatToCharacterInAreaCommand for the cone tiles each time
        /// the attack runs.
        /// </summary>
        private const int HEAT_TO_ADD_WHEN_ATTACK=100;
        #endregion

        #region INHERITED METHODS
        public override MovementTrail GetAttackEffectAnimation()
        {
            // Returns NoTrail, replacing the base trail; the flame here is a fixed effect, not a
            // moving projectile.
            return new NoTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The cone and the range share RADIUS, so the cone reaches as far as the cross of
            // selectable tiles.
            return new ConeCommand(0, attacker, selectedTilePosition, RADIUS, false, true, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var gizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            var listAux = new List<Command>();

            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, true));
            // RotateCharacterCommand turns the whole character toward the tile, not just the
            // torso.
            listAux.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "flamethrower"));
            listAux.Add(new CommandScreenShake(0, .4f, .15f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            listAux.Add(new PlaySoundCommand(0, "modWP_Flamethrower_sound"));
            // The spawn transform's position and rotation are read while this list is built, not
            // when the command later runs.
            listAux.Add(new CommandInstantiateFX(2.0f, attacker.transform, RepresentationPool.instance.fx_boss2HotFlamethrowerUpgraded,  
                                    attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation));
            listAux.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_FIRE_LIST_SOUNDS));
            listAux.Add(new CommandScreenShake(0, .5f, .3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new ModuleAttackInPositionCommand(0, gizmoTilesList, attacker, selectedTilePosition));
            // Heat is queued right after damage and targets the same cone tiles.
            listAux.Add(new AddHeatToCharacterInAreaCommand(0, gizmoTilesList,HEAT_TO_ADD_WHEN_ATTACK));
            // Invincibility on the cone tiles is cleared only after both damage and heat have been
            // queued.
            listAux.Add(new CommandDeleteInvencibility(0,gizmoTilesList));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, false));

            return listAux;
        }
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // A cross of RADIUS 4 centred on the attacker's current position.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, true, false, true, false, true);
        }
        #endregion
    }
}
