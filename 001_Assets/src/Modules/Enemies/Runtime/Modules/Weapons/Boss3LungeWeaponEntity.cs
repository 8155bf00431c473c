/*
 * Builds a boss lunge that dashes along a line toward a chosen tile and stops at the first tile on
 * that line holding something damageable. It damages that single tile and pushes from it.
 * GetWeaponRangeAreaCommand offers a cross of RADIUS 4 to pick a direction from. GetCommandAttacks
 * rescans a LineCommand toward the chosen tile and may replace selectedTilePosition with the first
 * occupied tile. Every later command, including the impact area, is built from that replaced
 * position. The sequence ends with the pushes, the return to idle and a short wait.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss3LungeWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        private Boss3LungeWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss3LungeWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.ONE_TILE);

        public static string _ID
        {
            get { return "rbt_Boss3Lunge"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 10f;
        private const int RADIUS = 4;
        /// <summary>
        /// This reach is passed to the second PushCharacterCommand, while the first uses RADIUS.
        /// </summary>
        private const int PUSH_RANGE = 1;
        #endregion

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The radius is 0 and the area is centred on whatever tile is passed in, which
            // GetCommandAttacks sets to the retargeted position.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // A LineCommand toward the selected tile with reach RADIUS. Its tiles are scanned in
            // list order below.
            var targetList = new LineCommand(0, attacker, selectedTilePosition, RADIUS, false, false, true, true, true, false).PeekGizmo();

            // The scan starts at index 1, so the first tile of the line is never chosen. If no
            // later tile holds damageable elements, selectedTilePosition keeps the caller's value.
            for (var i = 1; i < targetList.Count; i++)
            {
                Debug.Log(targetList[i]);
                if (targetList[i].myEntity.damageableElementsInTile.Count > 0)
                {
                    Debug.Log(targetList[i].myEntity.damageableElementsInTile[0]);
                    // This retargets the attack. For example, if (0,4) was chosen and the first
                    // occupied tile in list order is (0,2), then rotation, camera, damage and
                    // pushes all use (0,2).
                    selectedTilePosition = targetList[i].myEntity.GetTileCoordinates();
                    break;
                }
            }
            // The impact area is built only after retargeting, so it follows the replaced
            // position.
            var gizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            var listAux = new List<Command>();

            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, true));
            listAux.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "lunge"));
            listAux.Add(new PlaySoundCommand(0, "modWP_AtomicCannon_sound"));
            // CommandWait(1f) separates the windup animation and sound from the impact shakes,
            // camera move and damage that follow.
            listAux.Add(new CommandWait(1f));
            listAux.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            listAux.Add(new CommandScreenShake(0, .5f, .3f, 60, true, 
                attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity,2.25f));
            listAux.Add(new CommandScreenShake(0, .5f, .25f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new ModuleAttackInPositionCommand(0, gizmoTilesList, attacker, selectedTilePosition));
            // Both pushes use the retargeted tile. The first passes RADIUS with its first flag
            // true; the second passes PUSH_RANGE with that flag false.
            listAux.Add(new PushCharacterCommand(attacker, selectedTilePosition, RADIUS, true, false));
            listAux.Add(new PushCharacterCommand(attacker, selectedTilePosition, PUSH_RANGE, false, false));
            listAux.Add(new CommandDeleteInvencibility(0,gizmoTilesList));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, false));
            // A final CommandWait(0.5f) ends the list after the highlight is removed.
            listAux.Add(new CommandWait(0.5f));

            return listAux;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross of RADIUS 4 around the attacker, the same reach as the
            // LineCommand scan in GetCommandAttacks.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, false, true, false, false);
        }
    }
}
