/*
 * Defines a boss dash attack that carries the boss along a straight line and hits the tiles it
 * passes. The aim is first pushed one tile further from the boss by JetCorrectedAimPosition.
 * GetWeaponImpactAreaCommand then builds a line up to 5 tiles long, or returns null if the
 * corrected tile is missing or occupied. GetCommandAttacks reads that line twice: once as impact
 * tiles without the target tile, and once as path tiles without the boss's own tile. It walks both
 * lists together, moving the boss and spawning effects step by step, then teleports the boss to
 * the corrected tile, applies the attack and restores idle.
 */
using Characters;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using static TileManagerEntity;

namespace Modules.Enemies
{
    public class Boss2ColdDriftWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_Boss2ColdDrift";
        private const float BASE_PROJECTILE_VELOCITY = 4f;
        /// <summary>
        /// Radius of the cross drawn as the weapon's range around the attacker.
        /// </summary>
        private const int ATTACK_RADIUS = 4;
        /// <summary>
        /// Upper bound on the line length built in GetWeaponImpactAreaCommand.
        /// </summary>
        private const int RANGE_RADIUS = 5;

        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID, "", "", AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        Boss2ColdDriftWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2ColdDriftWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The aim is corrected here, so callers must pass the uncorrected position, or the
            // push of one tile would be applied twice.
            selectedTilePosition = JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);

            TileBehaviour targetTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(selectedTilePosition);
            // The distance is cast to int and clamped to 0..5; for example, attacker (0,0) and
            // corrected aim (4,0) give 4, and a corrected aim of (7,0) gives 5.
            int radius = Mathf.Clamp((int)(selectedTilePosition - attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition()).magnitude, 0, RANGE_RADIUS);

            // There is no line when the corrected tile is off the board or holds a character, so
            // the dash needs an empty landing tile.
            if (targetTile != null  && targetTile.myEntity.CharacterInTile == null)
            {
                return new LineCommand(0f, attacker, selectedTilePosition, radius, false, false, true, true, true, false);
            }

            return null;
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Vector2Int correctedSelectedTilePosition = JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);
            TileBehaviour aimedTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(correctedSelectedTilePosition);

            // The raw selectedTilePosition is passed because GetWeaponImpactAreaCommand applies
            // the correction itself.
            Command impactAreaCommand = this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            if (impactAreaCommand == null)
            {
                // With no valid landing tile, an empty list is returned, so nothing is queued.
                return new List<Command>();
            }

            List<TileBehaviour> weaponImpactArea = impactAreaCommand.PeekGizmo();
            // The landing tile is dropped from the hit tiles, so that tile itself takes no impact.
            weaponImpactArea.Remove(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(correctedSelectedTilePosition)); // Remove target tile.

            // A second call builds a fresh command, so this list is separate from weaponImpactArea
            // and can have a different tile removed.
            List<TileBehaviour> patternToMove = this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            patternToMove.Remove(attacker.MyCharacterEntity.currentCharacterInfo.currentTile); // Remove attacker tile, it will be moved to the selected tile.
            
            List<Command> result = new List<Command>();

            result.Add(new PaintTilesToAttackEnemiesCommand(0.4f, weaponImpactArea, true));
            result.Add(new RotateCharacterCommand(0f, attacker, correctedSelectedTilePosition));
            result.Add(new PlayAnimationCommand(0f, attacker, "drift"));
            result.Add(new CommandWait(2f));
            result.Add(new CommandScreenShake(0f, 0.4f, 0.15f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                        selectedTilePosition, projectileVelocity, 2.25f));

            // Step i moves the boss to patternToMove[i] and plays the effect at
            // weaponImpactArea[i]. This relies on each list having lost exactly one tile so that
            // their lengths line up.
            for (int i = 0; i < weaponImpactArea.Count; i++)
            {
                // Each step is a separate trail move, so the boss advances tile by tile along the
                // line.
                result.Add(new MoveTrailCharacterCommand(attacker, patternToMove[i].myEntity.GetTileCoordinates(), new MaintainHeightLineTrail(), 12, false));
                // The effect is lifted 0.5 above the tile's world position.
                Vector3 VFXPosition = weaponImpactArea[i].myEntity.GetTileCoordinatesInVector3() + new Vector3(0f, 0.5f, 0f);
                result.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_boss2ColdDrift, VFXPosition, Quaternion.identity));
                result.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS));
            }

            // The final teleport places the boss exactly on the corrected landing tile after the
            // step-by-step moves.
            result.Add(new TeleportCharacterCommand(0f, attacker, correctedSelectedTilePosition));
            result.Add(new RotateCharacterCommand(0f, attacker, correctedSelectedTilePosition));
            // The attack receives the trimmed impact tiles together with the uncorrected aim
            // position.
            result.Add(new ModuleAttackInPositionCommand(0f, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0f, weaponImpactArea));
            result.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.4f, weaponImpactArea, false));

            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross of ATTACK_RADIUS around the attacker, independent of the aim.
            return new CrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), ATTACK_RADIUS, false, false, false, true, false, false);
        }

        /// <summary>
        /// Adds one tile along the aim's dominant sign; for example, attacker (2,3) and aim (4,3)
        /// give (5,3). A nonzero x offset is checked before y, so an offset of (1,2) becomes (2,2)
        /// added to the attacker's position. An aim equal to the attacker's position is returned
        /// unchanged.
        /// </summary>
        private Vector2Int JetCorrectedAimPosition(Vector2Int attackerPos, Vector2Int currentAimPos)
        {
            Vector2Int aimOffset = currentAimPos - attackerPos;
            const int minClampDist = 1;

            if (aimOffset.x > 0)
            {
                return attackerPos + aimOffset + new Vector2Int(minClampDist, 0);
            }
            else if (aimOffset.x < 0)
            {
                return attackerPos + aimOffset + new Vector2Int(-minClampDist, 0);
            }
            else if (aimOffset.y > 0)
            {
                return attackerPos + aimOffset + new Vector2Int(0, minClampDist);
            }
            else if (aimOffset.y < 0)
            {
                return attackerPos + aimOffset + new Vector2Int(0, -minClampDist);
            }

            return currentAimPos;
        }
    }
}
