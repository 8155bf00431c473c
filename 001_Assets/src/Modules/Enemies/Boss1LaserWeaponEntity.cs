/*
 * Defines the boss laser, which fires four beams from the boss's own tile (north, south, west and
 * east) and hits a cross of radius 20 centred on the boss. GetCommandAttacks computes the four
 * tile lines up front from the attacker's current tile and uses them only for the line renderers.
 * The painting, attack, invincibility and unpainting steps each call GetWeaponImpactAreaCommand
 * again and read its gizmo. Between a roar with a 1.7 s wait and a further 2.25 s wait, the beams,
 * a sound and a long shake are queued.
 */
using Characters;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using static TileManagerEntity;

namespace Modules.Enemies
{
    public class Boss1LaserWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_Boss1Laser";
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int RADIUS = 20;

        public static readonly AttackModuleData DATA = new AttackModuleData(
                _ID, "", "", AttackModuleType.Weapon, 
                RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        Boss1LaserWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss1LaserWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // selectedTilePosition is ignored: the cross is always centred on the attacker's
            // position.
            return new CrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, true, false, true, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // For example, an attacker at (0,0) aiming at (3,4) gives a distance of 5, which is
            // halved to 2.5 for the camera step.
            float distanceToCenter = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;
            
            // Each line starts on the attacker's current tile and runs RADIUS tiles in one
            // direction, using the same flags in all four directions.
            List<TileBehaviour> north = attacker.currentLevelReferences.currentTileManager.myEntity.
                CalculateTilesInLine(attacker.MyCharacterEntity.currentCharacterInfo.currentTile, Directions.NORTH, RADIUS, true, false, false, true, false, true);
            List<TileBehaviour> south = attacker.currentLevelReferences.currentTileManager.myEntity.
                CalculateTilesInLine(attacker.MyCharacterEntity.currentCharacterInfo.currentTile, Directions.SOUTH, RADIUS, true, false, false, true, false, true);
            List<TileBehaviour> west = attacker.currentLevelReferences.currentTileManager.myEntity.
                CalculateTilesInLine(attacker.MyCharacterEntity.currentCharacterInfo.currentTile, Directions.WEST, RADIUS, true, false, false, true, false, true);
            List<TileBehaviour> east = attacker.currentLevelReferences.currentTileManager.myEntity.
                CalculateTilesInLine(attacker.MyCharacterEntity.currentCharacterInfo.currentTile, Directions.EAST, RADIUS, true, false, false, true, false, true);

            List<Command> result = new List<Command>();

            // Each call to GetWeaponImpactAreaCommand builds a new CrossCommand and peeks its
            // tiles again; this method makes four such calls.
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(), true));
            result.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            result.Add(new PlayAnimationCommand(0f, attacker, "laser"));

            // From and to are both the attacker's position, so the camera stays on the boss.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                distanceToCenter / 2f, 6));
            result.Add(new PlaySoundCommand(0f, SoundString.BOSS_ROAR, false));
            result.Add(new CommandWait(1.7f)); 
            result.Add(new StopLoopedSoundCommand(0f));
            // The four beams are queued one after another with the same effect and 1.5 value, one
            // per direction list computed above.
            result.Add(new InstantiateLineRendererCommand(0f, 1.5f, attacker, RepresentationPool.instance.fx_boss1Laser, north));
            result.Add(new InstantiateLineRendererCommand(0f, 1.5f, attacker, RepresentationPool.instance.fx_boss1Laser, south));
            result.Add(new InstantiateLineRendererCommand(0f, 1.5f, attacker, RepresentationPool.instance.fx_boss1Laser, west));
            result.Add(new InstantiateLineRendererCommand(0f, 1.5f, attacker, RepresentationPool.instance.fx_boss1Laser, east));
            result.Add(new PlaySoundCommand(0f, SoundString.DASH_SOUND, false));
            result.Add(new CommandScreenShake(0f, 2f, 0.2f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The wait separates the beam display and shake from the attack on the cross tiles.
            result.Add(new CommandWait(2.25f)); 
            result.Add(new ModuleAttackInPositionCommand(0f, this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(), attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0f, this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo()));
            result.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(), false));

            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is the same radius-20 cross around the attacker but with the first two
            // flags turned off.
            return new CrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, false, true, false, true);
        }


    }
}
