/*
 * Six boss weapon modules, each turning an attacker and a selected tile into an ordered list of
 * commands for one attack. For every module, GetWeaponImpactAreaCommand builds a shape command
 * whose PeekGizmo tiles become the hit area. GetCommandAttacks reuses that area and brackets the
 * attack between a PaintTilesToAttackEnemiesCommand with true and one with false, with
 * ModuleAttackInPositionCommand, CommandDeleteInvencibility and a return to the "idle" animation
 * near the end. GetWeaponRangeAreaCommand builds a separate shape around the attacker's own
 * position. Each class exposes only a static DATA descriptor and a New factory, and keeps no
 * instance state of its own beyond what the base receives.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
using System;
using Modules.Commands;

namespace Modules.Enemies
{
    /// <summary>
    /// Area strike: after rotating, animating and moving the camera, it spawns one effect at the
    /// chosen tile and hits every tile within RADIUS of it in a single
    /// ModuleAttackInPositionCommand.
    /// </summary>
    public class Boss3OrbitalSatelliteWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor as projectileVelocity; this class's own methods never
        /// read it, since its camera move uses fixed numbers and there is no projectile.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Size handed to the RadiusCommand around the selected tile, so the impact area grows or
        /// shrinks with it.
        /// </summary>
        private const int RADIUS = 3;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3OrbitalSatellite";

        /// <summary>
        /// Shared descriptor built once per type, pairing _ID with a DIAMOND range type and DIAMOND
        /// impact type; both description strings are left empty.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.DIAMOND);

        /// <summary>
        /// The constructor is private, so New is the only way to obtain an instance from outside
        /// the class.
        /// </summary>
        private Boss3OrbitalSatelliteWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        /// <summary>
        /// Factory returning the base type, so callers can hold any module through
        /// AttackModuleEntity.
        /// </summary>
        public static AttackModuleEntity New()
        {
            return new Boss3OrbitalSatelliteWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        /// <summary>
        /// Centred on selectedTilePosition, not on the attacker, so the hit area follows the
        /// player's choice of tile.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Command RadiusCommand = new RadiusCommand(0, attacker, selectedTilePosition, RADIUS, false, true, true);
            return RadiusCommand;
        }
        
        /// <summary>
        /// Computes the impact tiles once and reuses the same list for painting, the attack and the
        /// invincibility removal, so all three act on the same set of tiles.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();
            
			//Creating the commands that are reused/aggregated into others
            Command getImpactAreaCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            // PeekGizmo yields the tile list directly; the command object itself is not added to
            // the returned list.
            List<TileBehaviour> impactArea = getImpactAreaCommand.PeekGizmo();

			float distanceForCameraFollow = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			// Rotation comes before the animation so the character faces the target when
			// "orbitalsatellite" plays.
			commands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            commands.Add(new PlayAnimationCommand(0, attacker, "orbitalsatellite"));
            commands.Add(new CommandScreenShake(0, 0.4f, 0.15f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // Moves the camera from the attacker's position to the selected tile with fixed
            // arguments 15 and 10, independent of the inherited projectileVelocity.
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                selectedTilePosition, 15, 10));

            commands.Add(new PlaySoundCommand(0, "modWP_RailGun_sound"));
            // The effect is placed at (x, 0, y) of the selected tile, mapping the grid's y onto
            // world z, and uses the attacker's rotation.
            commands.Add(new CommandInstantiateFX(2, attacker.transform, RepresentationPool.instance.fx_boss3OrbitalSatellite, new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y), attacker.transform.rotation));
            commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            commands.Add(new CommandScreenShake(0, 0.5f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The actual hit, placed after the effect, sound and second shake so damage follows
            // the visuals.
            commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
            // Runs on the same impactArea right after the hit, so it covers exactly the tiles that
            // were attacked.
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));
			
			// The false variant closes the true paint at the start of the list; both use the same
			// 0.4f value and the same tiles.
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));
			
			return commands;
        }

        /// <summary>
        /// Range is a RadiusCommand of 30 around the attacker; it differs from the impact call only
        /// in the centre, the size and a final false instead of true.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            Command radiusCommand = new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 30, false, true, false);
            return radiusCommand;
        }
    }



	/// <summary>
	/// Lunge that searches a short line toward the chosen tile for the first tile holding
	/// damageable elements, then strikes and pushes at that tile.
	/// </summary>
	public class Boss3LungeUpgradedWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Read later through the inherited projectileVelocity as the speed of the camera move
        /// toward the target.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 10f;
        /// <summary>
        /// Used as the size of the first PushCharacterCommand, not of any area shape.
        /// </summary>
        private const int RADIUS = 4;
        /// <summary>
        /// Size of the second PushCharacterCommand, issued right after the first with its fourth
        /// argument false instead of true.
        /// </summary>
        private const int PUSH_RANGE = 3;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3LungeUpgraded";

        /// <summary>
        /// LINE range with ONE_TILE impact, matching a line search that ends on a single target
        /// tile.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.ONE_TILE);

        private Boss3LungeUpgradedWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new Boss3LungeUpgradedWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        /// <summary>
        /// A size of 0 around the given tile, so the area is built from one position only;
        /// GetCommandAttacks calls it with the tile found by its search.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Command ImpactAreaCommand = new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
            return ImpactAreaCommand;
        }
        
        /// <summary>
        /// selectedTilePosition may be replaced by the search below, so every command after it uses
        /// the tile actually reached rather than the one clicked.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating the commands that are reused/aggregated into others
            Command getAttackDistanceCommand = new LineCommand(0, attacker, selectedTilePosition, 4, false, false, 
                                                                true, true, true);

            // The LineCommand of length 4 toward the selected tile is used only to read its tiles,
            // which become the candidates for the lunge target.
            List<TileBehaviour> gizmo = getAttackDistanceCommand.PeekGizmo();
            List<TileBehaviour> impactArea;
            Debug.Log("Lunge upgraded");
            // Starts at index 1, so the first tile of the line is never considered a target.
            for(int i = 1; i<gizmo.Count; i++)
            {
               Debug.Log(gizmo[i]);
               // A tile counts as occupied when its damageableElementsInTile list is non-empty;
               // only the first such tile along the line is taken.
               if(gizmo[i].myEntity.damageableElementsInTile.Count > 0)
               {
                   Debug.Log(gizmo[i].myEntity.damageableElementsInTile[0]);
                   // If no tile in the line is occupied, the loop ends without a match and the
                   // clicked position is kept.
                   selectedTilePosition = gizmo[i].myEntity.GetTileCoordinates();
                   break;
               }
            }

            // Rebuilds the impact area around the possibly updated target, so painting and damage
            // land on the found tile.
            getAttackDistanceCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            impactArea = getAttackDistanceCommand.PeekGizmo();

			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();

			float distanceForCameraFollow = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			// Turns toward the resolved target tile before the "lunge" animation starts.
			commands.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            commands.Add(new PlayAnimationCommand(0, attacker, "lunge"));
            commands.Add(new PlayLoopedSoundCommand(0, "rbt_Beam Laser_attack_sound"));
            // Holds for 1 second while the looped laser sound plays; the StopLoopedSoundCommand
            // right after ends it.
            commands.Add(new CommandWait(1));
            commands.Add(new StopLoopedSoundCommand());
            commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            commands.Add(new CommandScreenShake(0, 0.5f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera travels to the resolved target at projectileVelocity, which the base
            // received as 10 for this class.
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                selectedTilePosition, projectileVelocity, 2.25f));
            commands.Add(new CommandScreenShake(0, 0.5f, 0.25f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // Damage is dealt before either push, so characters are hit at the tile before being
            // moved.
            commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
            // Both pushes are centred on the resolved target; the first uses RADIUS 4 with true,
            // the second PUSH_RANGE 3 with false.
            commands.Add(new PushCharacterCommand(attacker, selectedTilePosition, RADIUS, true, false));
            commands.Add(new PushCharacterCommand(attacker, selectedTilePosition, PUSH_RANGE, false, false));
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));

			
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));

            // A final 0.5 second wait after the paint is cleared, the only module here ending on a
            // wait.
            commands.Add(new CommandWait(0.5f));
			
			
			return commands;
        }

        /// <summary>
        /// Range is a CrossCommand of size 4 from the attacker, the same length the LineCommand
        /// above uses to search.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            Command crossCommand = new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 4, false, 
            false, false, true, false, false);

            return crossCommand;
        }
    }



	/// <summary>
	/// Three-shot blaster: the shoot, impact and hit-effect steps are repeated ATTACK_REPETITIONS
	/// times against the same single tile.
	/// </summary>
	public class Boss3BlasterUpgradedWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 5f;
		/// <summary>
		/// 0 gives a single-position impact area around the selected tile.
		/// </summary>
		private const int WEAPON_IMPACT_AREA = 0;
        /// <summary>
        /// Used only as the size of the RhombusCommand range, not of the impact area.
        /// </summary>
        private const int RADIUS = 4;
		/// <summary>
		/// Each pass adds seven commands, so with 3 passes the list holds 4 opening commands, 21
		/// repeated ones and 3 closing ones, 28 in total.
		/// </summary>
		private const int ATTACK_REPETITIONS = 3;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3BlasterUpgraded";

        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);

        private Boss3BlasterUpgradedWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new Boss3BlasterUpgradedWeaponEntity();
        }

        /// <summary>
        /// Centred on the selected tile with WEAPON_IMPACT_AREA, so changing that constant widens
        /// every one of the repeated hits.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Command ImpactAreaCommand = new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
            return ImpactAreaCommand;
        }
        
        /// <summary>
        /// Unlike the other classes, this one does not override GetAttackEffectAnimation, so the
        /// movable FX in the loop use the base class's trail.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating the commands that are reused/aggregated into others
            Command getImpactAreaCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            

            List<TileBehaviour> impactArea = getImpactAreaCommand.PeekGizmo();

			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();

			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			// Turns only the torso, with a 0.4f value where the other modules pass 0 or 0.4f to
			// RotateCharacterCommand.
			commands.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            commands.Add(new CommandScreenShake(0, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                selectedTilePosition, projectileVelocity, 2.25f));
            // Every pass adds its own ModuleAttackInPositionCommand on the same impactArea, so the
            // tile is attacked three times in one action.
            for(int i=0; i<ATTACK_REPETITIONS; i++)
            {
                commands.Add(new PlaySoundCommand(0, "modWP_AtomicRepeater_sound"));
                commands.Add(new PlayAnimationCommand(0, attacker, "blaster"));
                // The projectile moves toward selectedTilePosition at the inherited
                // projectileVelocity, so its travel time changes with the base's velocity.
                commands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss3BlasterProjectileUpgraded, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
                commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
                commands.Add(new CommandScreenShake(0, 0.4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
                commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
                // The hit effect sits at height 0.5f above the tile with no rotation, after that
                // pass's attack.
                commands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_boss3BlasterHitUpgraded, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));
            }
            // Invincibility removal runs once, after all three passes, not between them.
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));
			
			
			return commands;
        }

        /// <summary>
        /// Range is a RhombusCommand of RADIUS 4 around the attacker.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            
            Command rhombusCommand = new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS);

            return rhombusCommand;
        }
    }



    /// <summary>
    /// Fire pillars spread outward from the attacker in bands three tiles wide along the four axes
    /// and in single lines along the four diagonals, lit one distance step at a time.
    /// </summary>
    public class Boss3FirePillarsUpgradedWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Length handed to CalculateTilesInLine for every line and size of the
        /// WideCrossAndDiagonalsCommand used for both the impact and range shapes.
        /// </summary>
        private const int RADIUS = 20;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3FirePillarsUpgraded";

        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.LINE);

        private Boss3FirePillarsUpgradedWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new Boss3FirePillarsUpgradedWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        /// <summary>
        /// Centred on the attacker's own position; selectedTilePosition is ignored, so the hit
        /// shape is the same whichever tile is chosen.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Command RadiusCommand = new WideCrossAndDiagonalsCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                            RADIUS, 1, false, false, false, true, false, true);
            return RadiusCommand;
        }
        
        /// <summary>
        /// The grouping below is used only to time the visual effects; damage still uses impactArea
        /// from the impact command.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating the commands that are reused/aggregated into others
            Command getImpactAreaCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            List<TileBehaviour> impactArea = getImpactAreaCommand.PeekGizmo();

			float distanceForCameraFollow = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

			TileBehaviour tile = null;
			TileManagerEntity.Directions dir = TileManagerEntity.Directions.NORTH;
			Vector2Int tileInLineCorrector = new Vector2Int();
			// Bucket k gathers the k-th tile of every computed line, so one bucket holds all tiles
			// at the same step outward from the attacker.
			List<List<TileBehaviour>> tilesInEachLineCorrector = new List<List<TileBehaviour>>();
			List<TileBehaviour> lineTileStorage = new List<TileBehaviour>();


			// First pass: the four orthogonal directions in order NORTH, EAST, SOUTH, WEST.
			for(int i=0; i<4; i++)
			{
				if(i==0)
					dir = TileManagerEntity.Directions.NORTH;
				else if(i==1)
					dir = TileManagerEntity.Directions.EAST;
				else if(i==2)
					dir = TileManagerEntity.Directions.SOUTH;
				else
					dir = TileManagerEntity.Directions.WEST;

				// The offset is perpendicular to the direction of travel: along x for north and
				// south, along y for east and west, giving parallel lines beside the centre one.
				if(dir == TileManagerEntity.Directions.NORTH || dir == TileManagerEntity.Directions.SOUTH)
					tileInLineCorrector = new Vector2Int(1, 0);
				else if(dir == TileManagerEntity.Directions.EAST || dir == TileManagerEntity.Directions.WEST)
					tileInLineCorrector = new Vector2Int(0, 1);

				// j of -1, 0 and 1 gives three parallel starting tiles; j = 0 is the attacker's
				// own tile.
				for(int j=-1; j<=1; j++)
				{
					// Offsets are added to the attacker's tile coordinates, so a starting tile off
					// the map may not exist.
					tile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition
								(attacker.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.GetTileCoordinates() + tileInLineCorrector * j);

					// A missing starting tile is skipped, and that parallel line then adds nothing
					// to any bucket.
					if(tile!=null)
					{
						lineTileStorage.AddRange(attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInLine(tile, dir, RADIUS, true, false, false, true, false, false));
						
						// Grows the bucket list to the longest line seen so far; a shorter line
						// fills only the first buckets.
						while(tilesInEachLineCorrector.Count < lineTileStorage.Count)
							tilesInEachLineCorrector.Add(new List<TileBehaviour>());
						
						// Example: lines of 3 and 5 tiles give 5 buckets, with buckets 0 to 2
						// receiving a tile from both lines and buckets 3 and 4 only from the
						// longer one.
						for(int k=0; k<lineTileStorage.Count; k++)
						{
							tilesInEachLineCorrector[k].Add(lineTileStorage[k]);
						}

						// Cleared so the next line's indices start at 0 again instead of
						// continuing after this one.
						lineTileStorage.Clear();
					}
				}
			}

			// Second pass: the four diagonals, NORTHEAST, SOUTHEAST, SOUTHWEST, NORTHWEST, each a
			// single line from the attacker's tile with no parallel offsets.
			for(int i=0; i<4; i++)
			{
				if(i==0)
					dir = TileManagerEntity.Directions.NORTHEAST;
				else if(i==1)
					dir = TileManagerEntity.Directions.SOUTHEAST;
				else if(i==2)
					dir = TileManagerEntity.Directions.SOUTHWEST;
				else
					dir = TileManagerEntity.Directions.NORTHWEST;

				// Looks up the tile at the attacker's own coordinates, so every diagonal starts at
				// the same tile; unlike the first pass there is no null check here.
				tile = attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition
							(attacker.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.GetTileCoordinates());

				// Same line length and flags as the orthogonal pass, so diagonal tiles join the
				// same buckets by step index.
				lineTileStorage.AddRange(attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInLine(tile, dir, RADIUS, true, false, false, true, false, false));
						
				while(tilesInEachLineCorrector.Count < lineTileStorage.Count)
					tilesInEachLineCorrector.Add(new List<TileBehaviour>());
						
				for(int k=0; k<lineTileStorage.Count; k++)
				{
					tilesInEachLineCorrector[k].Add(lineTileStorage[k]);
				}

				lineTileStorage.Clear();
				
			}

			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();

			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			// Faces the chosen tile even though the pillars are centred on the attacker.
			commands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            commands.Add(new PlayAnimationCommand(0, attacker, "firepillars"));
            commands.Add(new CommandWait(0.8f));
            commands.Add(new CommandScreenShake(0, 2, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // Start and end of the camera move are both the attacker's position, with speed half
            // the distance to the chosen tile, e.g. a target 6 tiles away gives 3.
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), distanceForCameraFollow/2, 10));
            commands.Add(new PlayLoopedSoundCommand(0, "rbt_Beam Laser_attack_sound"));
            // One bucket per step: every tile in the bucket gets a pillar effect at once, then a
            // wait follows, so pillars ripple outward.
            for(int i=0; i<tilesInEachLineCorrector.Count; i++)
			{
                for(int j=0; j<tilesInEachLineCorrector[i].Count; j++)
				{
                    commands.Add(new CommandInstantiateFX(0, tilesInEachLineCorrector[i][j].transform, RepresentationPool.instance.fx_boss3FirePillarsHitUpgraded, false));
				}

                // With n buckets the spread takes n × 0.2 seconds, e.g. 20 buckets take 4 seconds
                // before the looped sound is stopped.
                commands.Add(new CommandWait(0.2f));
			}
            commands.Add(new StopLoopedSoundCommand());
            // Damage is applied once, after every pillar effect, over impactArea from the
            // WideCrossAndDiagonalsCommand, not over the bucketed tiles.
            commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));
			
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));
			
			return commands;
        }

        /// <summary>
        /// Uses the same WideCrossAndDiagonalsCommand arguments as the impact area, so the shown
        /// range and the hit shape match.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            Command rhombusCommand = new WideCrossAndDiagonalsCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                            RADIUS, 1, false, false, false, true, false, true);

            return rhombusCommand;
        }
    }



	/// <summary>
	/// Missile barrage: one projectile per tile of the impact area, with waits computed from the
	/// projectiles' travel times so the hit lands on the first arrival.
	/// </summary>
	public class Boss3CruiseMissileUpgradedWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 5f;
		/// <summary>
		/// The impact area is a RadiusCommand of size 2 around the selected tile, and each of its
		/// tiles receives its own missile.
		/// </summary>
		private const int WEAPON_IMPACT_AREA = 2;
        private const int RADIUS = 20;
		/// <summary>
		/// Delay passed to every movable FX command and the spacing added per missile index when
		/// estimating arrival times.
		/// </summary>
		private const float timeBetweenBullets = 0.05f;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3CruiseMissileUpgraded";

        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);

        private Boss3CruiseMissileUpgradedWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new Boss3CruiseMissileUpgradedWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            // A ParableTrail is created for each missile command and again for each timing
            // estimate, so projectiles and waits use the same trail type.
            return new ParableTrail();
        }

        /// <summary>
        /// Centred on the selected tile; the tile count it returns sets how many missiles are
        /// launched.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            Command RadiusCommand = new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
            return RadiusCommand;
        }
        
        /// <summary>
        /// Sequence: launch every missile, wait until the earliest estimated arrival, deal damage,
        /// then wait until the last estimated arrival before cleanup.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating the commands that are reused/aggregated into others
            Command getImpactAreaCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            List<TileBehaviour> impactArea = getImpactAreaCommand.PeekGizmo();

			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();
			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			commands.Add(new RotateCharacterCommand(0.4f, attacker, selectedTilePosition));
            commands.Add(new CommandScreenShake(0, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                selectedTilePosition, projectileVelocity, 5));
            commands.Add(new PlaySoundCommand(0, "modWP_ProtonGun_sound"));
            commands.Add(new PlayAnimationCommand(0, attacker, "cruisemissile"));
			
            // Start values for a running minimum and maximum; despite its name, maxTime ends as
            // the smallest arrival time.
            float maxTime = 100000000;
            float maxTimeFX = 0;
            for(int i=0; i<impactArea.Count; i++)
			{
                // Each missile targets its own tile's coordinates, not the selected tile, and
                // carries both a projectile and a hit effect.
                commands.Add(new CommandInstantiateMovableFX(timeBetweenBullets, attacker, RepresentationPool.instance.fx_boss3CruiseMissileProjectileUpgraded, 
                                                                RepresentationPool.instance.fx_boss3CruiseMissileHitUpgraded, GetAttackEffectAnimation(), impactArea[i].myEntity.GetTileCoordinates(), projectileVelocity, true));

                // Arrival estimate: the trail's MaxTime from the spawn transform to the tile at
                // projectileVelocity, plus i × 0.05 for the missile's place in the launch order.
                float time = GetAttackEffectAnimation().MaxTime(attacker.ActiveModuleProyectileSpawnTransform.position, 
                                impactArea[i].myEntity.GetTileCoordinatesInVector3(), projectileVelocity) + (i*timeBetweenBullets);

                // Keeps the earliest arrival.
                if(maxTime > time)
                    maxTime = time;

                // Keeps the latest arrival.
                if(maxTimeFX < time)
                    maxTimeFX = time;
			}
            
            // Subtracts count × timeBetweenBullets, the total delay given to the launch commands;
            // e.g. arrivals 1.0, 1.15 and 1.3 for 3 tiles give a wait of 1.0 − 0.15 = 0.85.
            commands.Add(new CommandWait(maxTime - (timeBetweenBullets * impactArea.Count)));
            commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            commands.Add(new CommandScreenShake(0, 2f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
            // Covers the gap from the first to the last arrival, 1.3 − 1.0 = 0.3 in the same
            // example, so cleanup follows the last missile.
            commands.Add(new CommandWait(maxTimeFX - maxTime));
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));
			
			
			return commands;
        }

        /// <summary>
        /// Range is a RhombusCommand of RADIUS 20 around the attacker.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            
            Command rhombusCommand = new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS);

            return rhombusCommand;
        }
    }



    /// <summary>
    /// Same flow as Boss3OrbitalSatelliteWeaponEntity, with its own launch sound, effect and impact
    /// sound list.
    /// </summary>
    public class Boss3OrbitalSatelliteUpgradedWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int RADIUS = 3;

		//////////////////////
		//// NAME AND DATA ///
		//////////////////////
		public static string _ID => "rbt_Boss3OrbitalSatelliteUpgraded";

        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.DIAMOND);

        private Boss3OrbitalSatelliteUpgradedWeaponEntity() : base(DATA, projectileVelocity: BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new Boss3OrbitalSatelliteUpgradedWeaponEntity();
        }

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Identical to the non-upgraded satellite: RADIUS 3 around the selected tile.
            Command RadiusCommand = new RadiusCommand(0, attacker, selectedTilePosition, RADIUS, false, true, true);
            return RadiusCommand;
        }
        
        /// <summary>
        /// Adds one extra step compared with the non-upgraded version, a launch sound right after
        /// the animation.
        /// </summary>
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
			//Creating the commands that are reused/aggregated into others
            Command getImpactAreaCommand = GetWeaponImpactAreaCommand(attacker, selectedTilePosition);
            List<TileBehaviour> impactArea = getImpactAreaCommand.PeekGizmo();

			float distanceForCameraFollow = (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition).magnitude;

			//Creating commands to be returned at the end
			List<Command> commands = new List<Command>();

			
			//Adding all the subcommands
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, true));
			commands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            commands.Add(new PlayAnimationCommand(0, attacker, "orbitalsatellite"));
            commands.Add(new PlaySoundCommand(0, "rbt_charger area_attack_sound"));
            commands.Add(new CommandScreenShake(0, 0.4f, 0.15f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 
                                                selectedTilePosition, 15, 10));
            // Places the upgraded effect at (x, 0, y) of the selected tile with the attacker's
            // rotation, using the same first argument 2 as the non-upgraded version.
            commands.Add(new CommandInstantiateFX(2, attacker.transform, RepresentationPool.instance.fx_boss3OrbitalSatelliteUpgraded, new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y), attacker.transform.rotation));
            // Draws from IMPACT_LASER_LIST_SOUNDS where the non-upgraded version uses the atomic
            // list.
            commands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_LASER_LIST_SOUNDS));
            commands.Add(new CommandScreenShake(0, 0.5f, 0.3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            commands.Add(new ModuleAttackInPositionCommand(0, impactArea, attacker, selectedTilePosition));
            commands.Add(new CommandDeleteInvencibility(0, impactArea));
            commands.Add(new PlayAnimationCommand(0, attacker, "idle"));
			commands.Add(new PaintTilesToAttackEnemiesCommand(0.4f, impactArea, false));
			
			return commands;
        }

        /// <summary>
        /// Same range as the non-upgraded satellite, a RadiusCommand of 30 around the attacker.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            Command radiusCommand = new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 30, false, true, false);
            return radiusCommand;
        }
    }
}
