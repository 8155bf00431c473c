/*
 * Defines an enemy dash that moves the attacker along a line toward the aim, hits tiles along the
 * way and lands one tile past the aim. JetCorrectedAimPosition shifts the aim.
 * GetWeaponImpactAreaCommand uses the shifted tile to build the line, or returns null if that tile
 * is missing or occupied. In the null case GetCommandAttacks returns an empty list. Otherwise it
 * returns an ordered list of paint, turn, camera, per-tile moves with effects, a teleport to the
 * landing tile, damage and cleanup.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;

namespace Modules.Enemies
{
    public class JetDashWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_JetDash";
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID,"", "", AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        private const float BASE_PROJECTILE_VELOCITY = 10;
        private const int ATTACK_RADIUS = 2;
        private const int RANGE_RADIUS = 3;
        
        private JetDashWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }
        public static AttackModuleEntity New() => new JetDashWeaponEntity();

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The parameter is overwritten, so the line length and the landing check both use the
            // shifted tile.
            selectedTilePosition = JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);
            
            var tileAux = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(selectedTilePosition);
            // Truncated distance to the shifted tile, clamped to 0 through 3. For example, an
            // attacker at (2,2) aiming at (3,4) is shifted to (4,4); the distance is 2.83, which
            // gives 2.
            int lineSize = Mathf.Clamp((int)(selectedTilePosition - attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition()).magnitude, 0, 3);
            
            // The dash needs an existing, empty landing tile; otherwise no command is returned.
            return tileAux != null && tileAux.myEntity.CharacterInTile == null
                ? new LineCommand(0, attacker, selectedTilePosition, lineSize, false, false, true, true, true, false)
                : null;
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            if (GetWeaponImpactAreaCommand(attacker, selectedTilePosition) == null)
            {
                return new List<Command>();
            }

            // Raises the stored velocity by one on every call that passes the check, so later
            // attacks from this instance use the higher value.
            SetProjectileVelocity(projectileVelocity + 1);
            
            Vector2Int impactPosition = JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);
            var impactTile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(impactPosition);
            
            List<TileBehaviour> weaponImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // The landing tile is dropped from the hit list, so damage and effects skip the tile
            // the attacker ends on.
            weaponImpactArea.Remove(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(impactPosition));

            List<TileBehaviour> weaponMoveArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // The move path is the same line without the attacker's starting tile. The loop below
            // reads it by the same index as the hit list.
            weaponMoveArea.Remove(attacker.MyCharacterEntity.currentCharacterInfo.currentTile);
            
            var result = new List<Command>();
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            
            result.Add(new RotateCharacterCommand(0, attacker,impactPosition));
            result.Add(new PlayAnimationCommand(0, attacker,"shoot"));
            result.Add(new CommandScreenShake(0, 0.4f,0.15f, 60,true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera time is the velocity divided by the number of path tiles; for example, a
            // velocity of 11 over 2 tiles gives 5.5.
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition,
                projectileVelocity/weaponMoveArea.Count, 2.25f));
            
            // For each hit tile in order, move the attacker to the matching path tile, spawn the
            // effect half a unit above the hit tile and play an explosion sound.
            for (int i = 0; i < weaponImpactArea.Count; i++)
            {
                result.Add(new MoveTrailCharacterCommand(attacker, weaponMoveArea[i].myEntity.GetTileCoordinates(), new MaintainHeightLineTrail(), projectileVelocity));
                var vfxPos = weaponImpactArea[i].myEntity.GetTileCoordinatesInVector3() + new Vector3(0,0.5f,0);
                result.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_JetdashProjectile, vfxPos, Quaternion.identity));
                result.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS));
            }
            
            result.Add(new TeleportCharacterCommand(0, attacker, impactPosition));
            result.Add(new RotateCharacterCommand(0, attacker, impactPosition));
            
            result.Add(new ModuleAttackInPositionCommand(0, weaponImpactArea, attacker, selectedTilePosition));
            result.Add(new CommandDeleteInvencibility(0, weaponImpactArea));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));
            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) =>
            new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                ATTACK_RADIUS, false, false, false, true, false, false);
        
        /// <summary>
        /// Pushes the aim one tile further from the attacker: along x if the x offset is non-zero,
        /// otherwise along y. For example, attacker (2,2) and aim (4,2) give (5,2). The x test wins
        /// even when y is larger, so aim (3,4) becomes (4,4). An aim equal to the attacker's
        /// position is returned unchanged.
        /// </summary>
        private Vector2Int JetCorrectedAimPosition(Vector2Int attackerPos, Vector2Int currentAimPos)
        {
            Vector2Int newImpactPosition = currentAimPos - attackerPos;
            if (newImpactPosition.x > 0)
            {
                return attackerPos + newImpactPosition + new Vector2Int(1, 0);
            }

            if (newImpactPosition.x < 0)
            {
                return attackerPos + newImpactPosition + new Vector2Int(-1, 0);
            }

            if (newImpactPosition.y > 0)
            {
                return attackerPos + newImpactPosition + new Vector2Int(0, 1);
            }

            if (newImpactPosition.y < 0)
            {
                return attackerPos + newImpactPosition + new Vector2Int(0, -1);
            }

            return currentAimPos;
        }
    }
}
