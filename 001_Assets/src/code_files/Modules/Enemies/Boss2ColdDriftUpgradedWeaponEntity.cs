/*
 * Builds the command sequence for a boss dash attack. The attack slides the attacker along a
 * straight line and leaves it one tile past the chosen target. JetCorrectedAimPosition pushes the
 * aim one step further along the axis of travel. GetWeaponImpactAreaCommand turns that corrected
 * point into a line of tiles, or rejects it by returning null. GetCommandAttacks replays the line
 * tile by tile as movement, effects and damage, then teleports the attacker onto the landing tile.
 * When the impact-area method returns null, GetCommandAttacks returns an empty list instead of an
 * attack.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2ColdDriftUpgradedWeaponEntity: AttackModuleEntity
    {
        public static string _ID { get => "rbt_Boss2ColdDriftUpgraded";}
        /// <summary>
        /// Passed to the base constructor. GetCommandAttacks later reads it back as the inherited
        /// projectileVelocity when it queues the camera move.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Reach of the cross-shaped range preview that GetWeaponRangeAreaCommand builds around the
        /// attacker.
        /// </summary>
        private const int ATTACK_RADIUS = 4;
        /// <summary>
        /// Upper bound on the line length passed to LineCommand. A corrected aim further away than
        /// this still produces a length of 5.
        /// </summary>
        private const int RANGE_RADIUS = 5;

        /// <summary>
        /// Shared module description: a weapon whose range and impact are both shown as lines.
        /// </summary>
        public static readonly AttackModuleData DATA = new(_ID, "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.LINE);

        /// <summary>
        /// The constructor is private, so instances are only created through New. The base class
        /// stores velocity 2.
        /// </summary>
        private Boss2ColdDriftUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2ColdDriftUpgradedWeaponEntity();
        }
        
        /// <summary>
        /// Returns null when the corrected landing tile does not exist or already holds a
        /// character. GetCommandAttacks treats null as the signal to abort.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The incoming selection is overwritten, so the line ends one tile past the tile that
            // was picked. Callers pass the raw selection and get the same correction that
            // GetCommandAttacks applies.
            selectedTilePosition =
                JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);
            
            TileBehaviour potentialTileToAttack =
                attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(selectedTilePosition);
            
            // The line length is the truncated straight-line distance, clamped to 0..RANGE_RADIUS.
            // From (2,2) to a corrected aim of (6,2) the length is 4. To (9,2) it is 7, which
            // clamps to 5.
            int distance = Mathf.Clamp((int) (selectedTilePosition-attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition()).magnitude,0, RANGE_RADIUS);
            
            // The landing tile must exist and be empty, because the sequence ends by teleporting
            // the attacker onto it.
            if (potentialTileToAttack != null &&
                potentialTileToAttack.myEntity.CharacterInTile == null)
            {
                return new LineCommand(0f, 
                    attacker, selectedTilePosition, distance, false, false, true, true, true);    
                
            }

            return null;
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // An unusable target yields an empty list rather than null, so callers can always
            // iterate the result.
            if (GetWeaponImpactAreaCommand(attacker, selectedTilePosition) == null)
            {
                return new List<Command>();
            }

            // Same correction as in GetWeaponImpactAreaCommand, recomputed from the same inputs,
            // so both methods refer to the same landing tile.
            Vector2Int correctedAimPosition =
                JetCorrectedAimPosition(attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition);
            
            TileBehaviour tileToAttack =
                attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(correctedAimPosition);
            
            // Tiles that receive the effects and the damage: the full line minus the landing tile,
            // so the attacker's final tile is not struck.
            List<TileBehaviour> attackImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            attackImpactArea.Remove(attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(correctedAimPosition));

            // Tiles the attacker slides through: the full line minus its starting tile. This list
            // and the impact list each come from a separate call that builds its own LineCommand.
            List<TileBehaviour> playerPath = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            playerPath.Remove(attacker.MyCharacterEntity.currentCharacterInfo.currentTile);

            List<Command> commandList = new List<Command>();
            
            
            // The whole line, landing tile included, is painted as the warning area before the
            // wind-up starts.
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(),
                true));

            commandList.Add(new RotateCharacterCommand(0f, attacker, correctedAimPosition));
            commandList.Add(new PlayAnimationCommand(0f, attacker, "drift"));
            // Pause between starting the "drift" animation and the shake, camera and ice steps.
            commandList.Add(new CommandWait(2f));
            
            commandList.Add(new  CommandScreenShake(0f, 0.4f, 0.15f, 60f, true, attacker.currentLevelReferences.currentCameraBehaviour));
            
            commandList.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            
            commandList.Add(new SetIceTilesCommands(0f, attackImpactArea));
            commandList.Add(new SetIceTilesCommands(0f, attackImpactArea));
            // Walks the impact list and the path list in parallel by index. Each step moves the
            // attacker to playerPath[i], spawns the drift effect half a unit above impact tile i,
            // and plays a random impact sound.
            for (int i = 0; i < attackImpactArea.Count; i++)
            {
                commandList.Add(new MoveTrailCharacterCommand(attacker,
                    playerPath[i].myEntity.GetTileCoordinates(), new MaintainHeightLineTrail(), 12f, false));
                
                Vector3 attackPos = attackImpactArea[i].myEntity.GetTileCoordinatesInVector3() + new Vector3(0f, 0.5f, 0f);
                
                commandList.Add(new CommandInstantiateFX(0f, attacker.transform, 
                    RepresentationPool.instance.fx_boss2ColdDrift, attackPos, Quaternion.identity));
                commandList.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS,
                    false));

            }
            
            // After the slide, the attacker is placed on the corrected landing tile and turned
            // toward it again.
            commandList.Add(new TeleportCharacterCommand(0f, attacker, correctedAimPosition));
            commandList.Add(new RotateCharacterCommand(0f, attacker, correctedAimPosition));
            
            
            // Damage is resolved over the impact list only, after all movement, with the raw
            // selection passed as the position.
            commandList.Add(new Commands.ModuleAttackInPositionCommand(0f, attackImpactArea, attacker,
                selectedTilePosition));
            
            commandList.Add(new CommandDeleteInvencibility(0f, attackImpactArea));
            
            commandList.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            
            // Clears the warning paint over the impact list as the last step of the sequence.
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, false));
            
            return commandList;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range preview is a cross of ATTACK_RADIUS tiles centred on the attacker, so the
            // offered aims lie along the two axes.
            return new CrossCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), ATTACK_RADIUS, false, false, false, true);
        }
        
        /// <summary>
        /// Extends the aim by one tile in the direction of travel, checking x before y. From (2,2):
        /// an aim of (5,2) becomes (6,2), (2,0) becomes (2,-1), and a diagonal (5,4) becomes (6,4)
        /// because only x is extended. An aim on the attacker's own tile comes back unchanged.
        /// </summary>
        private Vector2Int JetCorrectedAimPosition(Vector2Int attackerPos, Vector2Int currentAimPos)
        {
            Vector2Int direction = currentAimPos - attackerPos;
            
            if (direction.x > 0)
            {
                return attackerPos + direction + new Vector2Int(1, 0);
                
            }else if (direction.x < 0)
            {
                return attackerPos + direction + new Vector2Int(-1, 0);
                
            }else if (direction.y > 0)
            {
                return attackerPos + direction + new Vector2Int(0, 1);
                
            }else if (direction.y < 0)
            {
                return attackerPos + direction + new Vector2Int(0, -1);
            }

            return currentAimPos;
        }
    }
}
