/*
 * Builds a boss attack that raises fire pillars outward from the attacker in the four compass
 * directions and damages a wide cross of tiles around it. The damage area and the range are the
 * same WideCrossCommand, centred on the attacker with reach RADIUS 20 and width 1, so the selected
 * tile only sets facing. GetCommandAttacks also walks three parallel lines per direction and
 * regroups their tiles by position along each line. It then spawns one wave of pillar effects per
 * position, with a short wait between waves. Damage is applied once, after all waves, to the
 * wide-cross tiles.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss3FirePillarsWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        private Boss3FirePillarsWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss3FirePillarsWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.LINE);

        public static string _ID
        {
            get { return "rbt_Boss3FirePillars"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        private const int RADIUS = 20;
        #endregion

        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // selectedTilePosition is not used; the cross is centred on the attacker's position.
            return new WideCrossCommand(0, attacker, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, 1, false, false, false, true, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var gizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // This is the Euclidean distance from the attacker to the selected tile, used below
            // only as a halved camera argument. For example, attacker (0,0) and target (3,4) give
            // 5, so 2.5 is passed.
            var distance =
                (attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition() - selectedTilePosition)
                .magnitude;
            TileBehaviour tile=null;
            TileManagerEntity.Directions dir=TileManagerEntity.Directions.NORTH;
            Vector2Int offset=new Vector2Int();
            // tilesCalculatedList[k] collects the k-th tile returned by every line, so each inner
            // list is one wave of pillars.
            List<List<TileBehaviour>> tilesCalculatedList = new List<List<TileBehaviour>>();
            List<TileBehaviour> listOfTilesTranspuesta = new List<TileBehaviour>();

            // i selects the four directions in order: north, east, south, west.
            for (int i = 0; i < 4; i++)
            {
                if(i==0)
                {
                    dir=TileManagerEntity.Directions.NORTH;
                }
                else if(i==1)
                {
                    dir=TileManagerEntity.Directions.EAST;
                }
                else if(i==2)
                {
                    dir=TileManagerEntity.Directions.SOUTH;
                }
                else
                {
                    dir=TileManagerEntity.Directions.WEST;
                }
                // offset is perpendicular to dir. Stepping it by j = -1, 0, 1 gives three parallel
                // start tiles: they differ in x for north or south, and in y for east or west.
                if(dir==TileManagerEntity.Directions.NORTH || dir == TileManagerEntity.Directions.SOUTH)
                {
                    offset=new Vector2Int(1,0);
                }
                else if(dir == TileManagerEntity.Directions.EAST || dir == TileManagerEntity.Directions.WEST)
                {
                    offset=new Vector2Int(0,1);
                }

                for (int j = -1; j < 2; j++)
                {
                    // Each start tile is the attacker's current tile coordinates plus offset*j.
                    // When this yields null, that line is skipped entirely.
                    tile=attacker.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(attacker.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.GetTileCoordinates()+offset*j);
                    if(tile!=null)
                    {
                        listOfTilesTranspuesta.AddRange(attacker.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInLine(tile, dir,RADIUS, true, false, false, true, false, false));
                        // The outer list grows to the length of the longest line seen so far.
                        // Shorter lines simply contribute no tile to the later waves.
                        while(tilesCalculatedList.Count < listOfTilesTranspuesta.Count)
                        {
                            tilesCalculatedList.Add(new List<TileBehaviour>());
                        }
                        for (int k = 0; k < listOfTilesTranspuesta.Count; k++)
                        {
                            // This is the transpose step. With lines of 20, 20 and 18 tiles, waves
                            // 0 to 17 get a tile from each line, and waves 18 and 19 get tiles
                            // only from the two longer lines.
                            tilesCalculatedList[k].Add(listOfTilesTranspuesta[k]);
                        }
                        // The buffer is cleared after each line, so the next line's indices start
                        // again at 0.
                        listOfTilesTranspuesta.Clear();
                    }
                }
            }

            var listAux = new List<Command>();

            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, true));
            listAux.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "firepillars"));
            listAux.Add(new CommandWait(0.8f));
            listAux.Add(new CommandScreenShake(0, 2, .3f, 60, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // distance/2 is passed where other weapons pass projectileVelocity. The start and end
            // are both the attacker's position.
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), distance/2, 10));
            // The looped sound starts before the first wave. StopLoopedSoundCommand is queued only
            // after the last wait, so the sound spans every wave.
            listAux.Add(new PlayLoopedSoundCommand(0, "rbt_Beam Laser_attack_sound"));
            for (int i = 0; i < tilesCalculatedList.Count; i++)
            {
                for (int j = 0; j < tilesCalculatedList[i].Count; j++)
                {
                    listAux.Add(new CommandInstantiateFX(0, tilesCalculatedList[i][j].transform, RepresentationPool.instance.fx_boss3FirePillarsHit, false));
                }
                // One CommandWait(0.2f) follows each wave, so 20 waves add 20 such waits.
                listAux.Add(new CommandWait(0.2f));
            }
            listAux.Add(new StopLoopedSoundCommand(0));
            
            // Damage targets gizmoTilesList, not the pillar tiles, so the hit area stays the wide
            // cross whatever tiles the pillar loop found.
            listAux.Add(new ModuleAttackInPositionCommand(0, gizmoTilesList, attacker, selectedTilePosition));
            listAux.Add(new CommandDeleteInvencibility(0,gizmoTilesList));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, false));

            return listAux;
        }
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // This is the same command as GetWeaponImpactAreaCommand, so the range preview equals
            // the damage area.
            return new WideCrossCommand(0, attacker, 
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, 1, false, false, false, true, false, true);
        }
    }
}
