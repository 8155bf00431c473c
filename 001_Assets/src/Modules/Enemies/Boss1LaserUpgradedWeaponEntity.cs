/*
 * Defines an upgraded boss laser that strikes a wide cross centred on the boss itself rather than
 * on the aimed tile. GetCommandAttacks takes the impact tiles from GetWeaponImpactAreaCommand,
 * then queues painting, turning, animation, a camera step, a roar and a wait. It then draws three
 * parallel beams in each of the four directions, so twelve line renderers, each built from a tile
 * line of length 20. After a shake, a sound and a further wait, it applies the attack to the cross
 * and restores idle and tile colours.
 */
using Characters;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using static TileManagerEntity;

namespace Modules.Enemies
{
    public class Boss1LaserUpgradedWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_Boss1LaserUpgraded";
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Length of each beam and of the cross arms used for both the range and the impact area.
        /// </summary>
        private const int RADIUS = 20;

        public static readonly AttackModuleData DATA = new AttackModuleData(
                _ID, "", "", AttackModuleType.Weapon,
                RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        Boss1LaserUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss1LaserUpgradedWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // selectedTilePosition is not used here: the cross always centres on the attacker, so
            // aiming only changes the turn and the camera step.
            return new WideCrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, 1, true, true, false, true, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> impactArea = this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            // For example, an attacker at (0,0) aiming at (6,8) gives a distance of 10, which is
            // halved to 5 for the camera step below.
            float distanceToCenter = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

            // These three locals are reused across all twelve beam passes rather than recreated in
            // each one.
            List<TileBehaviour> tilesAlphaLine = new List<TileBehaviour>();
            TileBehaviour r2 = null;
            Directions direccioLinea = Directions.NORTH;
            Vector2Int offset = new Vector2Int();

            List<Command> result = new List<Command>();

            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, impactArea, true));
            result.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            result.Add(new PlayAnimationCommand(0f, attacker, "laser"));
            // The camera goes from the attacker's position to the same position, so it stays on
            // the boss while the fourth argument grows with the aim distance.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                                    distanceToCenter / 2f, 10));
            result.Add(new PlaySoundCommand(0f, SoundString.BOSS_ROAR, false));
            result.Add(new CommandWait(1.75f));    
            // The looped sound is stopped only after the 1.75 s wait, so the roar and anything
            // already looping play through the charge-up.
            result.Add(new StopLoopedSoundCommand(0f));


            // The four passes map 0, 1, 2 and 3 to NORTH, EAST, SOUTH and WEST, in that order.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    direccioLinea = Directions.NORTH;
                }
                else if (i == 1)
                {
                    direccioLinea = Directions.EAST;
                }
                else if (i == 2)
                {
                    direccioLinea = Directions.SOUTH;
                }
                else if (i == 3)
                {
                    direccioLinea = Directions.WEST;
                }

                // The offset is perpendicular to the beam: north and south beams shift along x,
                // and east and west beams shift along y.
                if (direccioLinea == Directions.NORTH || direccioLinea == Directions.SOUTH)
                {
                    offset = new Vector2Int(1, 0);
                }
                else if (direccioLinea == Directions.EAST || direccioLinea == Directions.WEST)
                {
                    offset = new Vector2Int(0, 1);
                }

                // j runs over -1, 0 and 1, giving one beam from the attacker's tile and one on
                // each side of it.
                for (int j = -1; j <= 1; j++)
                {
                    // The start tile is the attacker's tile shifted by offset times j; for a NORTH
                    // beam from (5,5), the starts are (4,5), (5,5) and (6,5).
                    r2 = attacker.currentLevelReferences.currentTileManager.myEntity.
                        GetTileInPosition(attacker.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.GetTileCoordinates() + offset * j);

                    // When no tile exists at the shifted start, tilesAlphaLine is not reassigned,
                    // so the list left by the Clear below is passed on.
                    if (r2 != null)
                    {
                        tilesAlphaLine = attacker.currentLevelReferences.currentTileManager.myEntity.
                            CalculateTilesInLine(r2, direccioLinea, RADIUS, true, false, false, true, false, true);
                    }

                    result.Add(new InstantiateLineRendererCommand(0f, 2f, attacker, RepresentationPool.instance.fx_boss1LaserUpgraded, tilesAlphaLine));
                    // The list is emptied after each beam's command is created, ready for the next
                    // pass.
                    tilesAlphaLine.Clear();
                }
            }

            result.Add(new CommandScreenShake(0f, 1.5f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new PlaySoundCommand(0f, SoundString.DASH_SOUND, false));
            result.Add(new CommandWait(2.25f));

            // The attack uses the wide-cross impact tiles from the top of the method, not the
            // tiles of the drawn beams.
            result.Add(new ModuleAttackInPositionCommand(0f, impactArea, attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0f, impactArea));
            result.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, impactArea, false));

            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range uses the same wide cross of radius 20 around the attacker but with
            // different flags from the impact area.
            return new WideCrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, 1, false, false, false, true, false, true);
        }

    }
}
