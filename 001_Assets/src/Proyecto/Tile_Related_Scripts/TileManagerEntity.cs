/*
 * Answers shape queries on a tile grid: starting from a TileBehaviour, it collects lists of tiles
 * that form movement ranges, straight and wide lines, squares, rhombuses, cones, circle rings and
 * one-step patterns relative to an attacker. Coordinate lookups go through GetTileInPosition,
 * which reads tileGridBehaviour2DArray by [x, z] and returns null outside gridSizeX by gridSizeZ,
 * so the array and sizes must be set before any query. Line, wide-line and cone queries first
 * write the shared currentDirection field, either from a Directions value or from
 * DetermineDirection on two tiles, and the private workers then read that field. Most shapes pass
 * their candidates through a filter that drops null and IsEmpty tiles and admits obstacle or
 * damageable-element tiles only when the matching flag is set.
 */
using System.Collections.Generic;
using System.Linq;
using Characters.Enemies;
using DG.Tweening;
using UnityEngine;

public class TileManagerEntity
{
    // others
    public int gridSizeX, gridSizeZ;
    public int totalTilesWithoutEmptyTiles;
    public RunNodeTypeCombat currentRunNodeTypeEntity;
    public TileEntityFactory myTileEntityFactory;
    public TileElementEntityFactory myElementInTileEntityFactory;

    // create the grid
    public TileEntity[,] tileGridEntity2DArray;
    public int[,] random2DArray;
    /// <summary>
    /// Indexed [x, z]. GetTileInPosition reads it only after its bounds check, so it must be at
    /// least gridSizeX by gridSizeZ before any shape query runs; a slot inside the bounds is
    /// returned as stored.
    /// </summary>
    public TileBehaviour[,] tileGridBehaviour2DArray;

    // world point
    public Vector3 worldPoint;

    // actual level info
    public LevelLayout currentLevelInfoToCreate;
    public string[,] currentLevelInfoToCreateFirstLayer;
    public string[,] currentLevelInfoToCreateSecondLayer;

    // possible things to create
    public List<TileBehaviour> listWithPossibleObstaclesMountains = new List<TileBehaviour>();
    public List<TileBehaviour> listWithPossibleEnemiesSpawns = new List<TileBehaviour>();
    public List<TileBehaviour> listWithPossiblePlayersSpawns = new List<TileBehaviour>();
    public List<TileBehaviour> listWithPossibleDestroyableObstacles = new List<TileBehaviour>();
    public List<TileBehaviour> listWithLandmarkTilesPointOfSpawn = new List<TileBehaviour>();
    public List<TileBehaviour> listWithPossibleObjectiveSpawns = new List<TileBehaviour>();

    public int numberOfEnemiesInThisLevelInstance;

    // others
    public List<EnemyBehaviour> allEnemiesCreated = new List<EnemyBehaviour>();
    public List<EnemyBehaviour> allPlayerTurretsCreated = new List<EnemyBehaviour>();
    public int numberOfTurns;

    // destroyable obstacle things
    public int minDestObstaclesNumber;
    public int maxDestObstaclesNumber;
    public int numberOfDestObsInThisLevelInstance;

    /// <summary>
    /// As ActualTilesLineLogic steps them, NORTH is +z, SOUTH is -z, EAST is +x and WEST is -x, and
    /// each diagonal combines its two parts, so NORTHEAST steps (+1, +1) and SOUTHWEST steps (-1,
    /// -1).
    /// </summary>
    public enum Directions
    {
        NORTH,
        NORTHEAST,
        EAST,
        SOUTHEAST,
        SOUTH,
        SOUTHWEST,
        WEST,
        NORTHWEST
    }
    /// <summary>
    /// Shared scratch value: DetermineDirection and the Directions-taking overloads write it, and
    /// the line, wide-line and cone workers read it, so a query uses whatever the last writer
    /// stored.
    /// </summary>
    private Directions currentDirection;

    /// <summary>
    /// Classifies an attacker-to-target offset by comparing |x| with |y|, which tells the two
    /// one-step pattern methods whether to step along the longer axis or diagonally.
    /// </summary>
    private enum octantPosition
    {
        XGreaterThanY,
        XEqualThanY,
        XLesserThanY
    }

    /// <summary>
    /// Stores in currentDirection the one of eight directions along which endingTile lies from
    /// _initialTile. Same x gives NORTH or SOUTH by z, same z gives EAST or WEST by x, equal x and
    /// z deltas give NORTHEAST or SOUTHWEST, and equal coordinate sums give SOUTHEAST or NORTHWEST.
    /// Example: (1, 3) to (3, 1) has deltas 2 and -2, fails the equal-delta test, both sums are 4,
    /// and x rises, so SOUTHEAST. When no case matches, including the same tile, currentDirection
    /// keeps its previous value.
    /// </summary>
    public void DetermineDirection(TileBehaviour _initialTile, TileBehaviour endingTile)
    {
        if (_initialTile.myEntity.xCoordinate == endingTile.myEntity.xCoordinate)
        {
            if (_initialTile.myEntity.zCoordinate > endingTile.myEntity.zCoordinate)
            {
                currentDirection = Directions.SOUTH;
            }
            else if (_initialTile.myEntity.zCoordinate < endingTile.myEntity.zCoordinate)
            {
                currentDirection = Directions.NORTH;
            }
        }
        else if (_initialTile.myEntity.zCoordinate == endingTile.myEntity.zCoordinate)
        {
            if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.WEST;
            }
            else if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.EAST;
            }
        }
        else if (endingTile.myEntity.xCoordinate - _initialTile.myEntity.xCoordinate == endingTile.myEntity.zCoordinate - _initialTile.myEntity.zCoordinate)
        {
            if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.NORTHEAST;
            }
            else if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.SOUTHWEST;
            }
        }
        else if (Mathf.Abs(_initialTile.myEntity.xCoordinate + _initialTile.myEntity.zCoordinate) == Mathf.Abs(endingTile.myEntity.xCoordinate + endingTile.myEntity.zCoordinate))
        {
            if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.SOUTHEAST;
            }
            else if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                currentDirection = Directions.NORTHWEST;
            }
        }
    }

    /// <summary>
    /// Same classification as DetermineDirection, but the result is returned instead of written to
    /// currentDirection, so shared state is untouched. When the tiles are the same or are not on a
    /// row, column or diagonal, for example (0, 0) to (1, 2), it logs an error and falls back to
    /// NORTH, which callers cannot tell apart from a genuine NORTH.
    /// </summary>
    public Directions ReturnDirection(TileBehaviour _initialTile, TileBehaviour endingTile)
    {
        // Checked first because identical coordinates would otherwise enter the same-x branch,
        // match neither z test and fall through to the generic error.
        if (_initialTile == endingTile)
        {
            Debug.LogError("Es el mismo tile!");
            return TileManagerEntity.Directions.NORTH;
        }
        if (_initialTile.myEntity.xCoordinate == endingTile.myEntity.xCoordinate)
        {
            if (_initialTile.myEntity.zCoordinate > endingTile.myEntity.zCoordinate)
            {
                return TileManagerEntity.Directions.SOUTH;
            }
            else if (_initialTile.myEntity.zCoordinate < endingTile.myEntity.zCoordinate)
            {
                return TileManagerEntity.Directions.NORTH;
            }
        }
        else if (_initialTile.myEntity.zCoordinate == endingTile.myEntity.zCoordinate)
        {
            if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.WEST;
            }
            else if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.EAST;
            }
        }
        else if (endingTile.myEntity.xCoordinate - _initialTile.myEntity.xCoordinate == endingTile.myEntity.zCoordinate - _initialTile.myEntity.zCoordinate)
        {
            if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.NORTHEAST;
            }
            else if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.SOUTHWEST;
            }
        }
        else if (Mathf.Abs(_initialTile.myEntity.xCoordinate + _initialTile.myEntity.zCoordinate) == Mathf.Abs(endingTile.myEntity.xCoordinate + endingTile.myEntity.zCoordinate))
        {
            if (_initialTile.myEntity.xCoordinate < endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.SOUTHEAST;
            }
            else if (_initialTile.myEntity.xCoordinate > endingTile.myEntity.xCoordinate)
            {
                return TileManagerEntity.Directions.NORTHWEST;
            }
        }
        Debug.LogError("No es posible calcular la dirección");
        return TileManagerEntity.Directions.NORTH;
    }

    /// <summary>
    /// Returns null for any coordinate outside 0..gridSizeX-1 by 0..gridSizeZ-1, so shape methods
    /// can probe past the edge and only need a null check; with gridSizeX 10, x = 10 or x = -1
    /// gives null. Inside the bounds it returns the array entry, which may still be a tile whose
    /// entity IsEmpty.
    /// </summary>
    public TileBehaviour GetTileInPosition(int xPosition, int zPosition)
    {
        if (xPosition < 0 || xPosition > gridSizeX - 1 || zPosition < 0 || zPosition > gridSizeZ - 1)
        {
            return null;
        }
        return tileGridBehaviour2DArray[xPosition, zPosition];
    }
    /// <summary>
    /// Same bounds rule, with the vector's x used as the x index and its y component used as the z
    /// index; the line and pattern code relies on this when it adds Vector2Int offsets to tile
    /// coordinates.
    /// </summary>
    public TileBehaviour GetTileInPosition(Vector2Int _vector2Int)
    {
        if (_vector2Int.x < 0 || _vector2Int.x > gridSizeX - 1 || _vector2Int.y < 0 || _vector2Int.y > gridSizeZ - 1)
        {
            return null;
        }
        return tileGridBehaviour2DArray[_vector2Int.x, _vector2Int.y];
    }

    #region MOVEMENT

    /// <summary>
    /// Breadth-first flood from _initialTile, one ring per step, for up to movementUds steps. A
    /// neighbour is entered only if it has not been reached, is IsBasic and has no CharacterInTile,
    /// so an occupied or non-basic tile both blocks the path and is left out. With movementUds 2,
    /// passes 1 and 2 expand the frontier and the third pass breaks. A movementUds of 0 or less
    /// returns an empty list, and the order of the result follows HashSet enumeration, not
    /// distance.
    /// </summary>
    public List<TileBehaviour> CalculateTilesAvailableForPlayerMovement(TileBehaviour _initialTile, int movementUds)
    {
        // visitedTiles is both the already-seen guard and the final result, so each tile is
        // counted once however many frontier tiles border it.
        var visitedTiles = new HashSet<TileBehaviour>();
        var tilesToCheck = new HashSet<TileBehaviour>();
        var tilesToAdd = new HashSet<TileBehaviour>();
        var returnedTilesResults = new List<TileBehaviour>();
        int currentMovementIncrease = 0;

        // adding current tile tp list so as to calculate neighbours
        tilesToCheck.Add(_initialTile);
        // Marking the start as visited stops neighbours from stepping back onto it.
        visitedTiles.Add(_initialTile);

        while (tilesToCheck.Count > 0)
        {
            // add one per each iteration
            currentMovementIncrease++;

            // The counter is raised before the check, so exactly movementUds rings are expanded,
            // or fewer if the frontier empties first.
            if (currentMovementIncrease > movementUds) // jump from the cycle whenever the current movement increase is greater than movementUds
            {
                break;
            }

            // adding current tile tp list so as to calculate neighbours
            foreach (var tileStoredInList in tilesToCheck)
            {
                foreach (var neighbour in tileStoredInList.myEntity.neighbours)
                {
                    // The neighbour is marked visited as soon as it is queued, so two frontier
                    // tiles cannot both add it in the same ring.
                    if (!visitedTiles.Contains(neighbour) &&
                        neighbour.myEntity.IsBasic &&
                        neighbour.myEntity.CharacterInTile == null)
                    {
                        // we are sure we have visited this neighbour, meaning that this neighbour will be checked for new tilesToCheck
                        visitedTiles.Add(neighbour);
                        tilesToAdd.Add(neighbour);
                    }
                }
            }

            // new tiles found will certainly be tilesToCheck in the next loop
            tilesToCheck.Clear();
            // The next frontier is copied into tilesToCheck only after the foreach ends, because a
            // HashSet may not be modified while it is being enumerated.
            foreach (var tileToAdd in tilesToAdd)
            {
                tilesToCheck.Add(tileToAdd);
            }
            tilesToAdd.Clear();
        }

        // The start is removed only here because it must stay in visitedTiles during the search to
        // block paths back to it.
        visitedTiles.Remove(_initialTile);

        foreach (var resultingTileToAdd in visitedTiles)
        {
            returnedTilesResults.Add(resultingTileToAdd);
        }

        return returnedTilesResults;
    }

    #endregion

    #region TILE LINE LOGIC
    /// <summary>
    /// Line toward _endingTile: DetermineDirection sets currentDirection, then the shared worker
    /// walks _range steps from _initialTile. If the two tiles are not aligned, the direction left
    /// by the previous query is used.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInLine(TileBehaviour _initialTile, TileBehaviour _endingTile, int _range, bool _shoudlStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        DetermineDirection(_initialTile, _endingTile);
        return ActualTilesLineLogic(_initialTile, currentDirection, _range, _shoudlStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile);
    }

    /// <summary>
    /// Direction-based overload. Its defaults stop at the first obstacle or damageable tile and
    /// return only free tiles. It writes currentDirection because ActualTilesLineLogic reads that
    /// field rather than its _direction parameter.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInLine(TileBehaviour _initialTile, TileManagerEntity.Directions _direction, int _range, bool _shouldStopIfObstacle = true, bool _shouldIgnoreWater = false, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = false, bool _shouldIncludeInitialTile = false, bool _ifIsStoppingOnObstacleShouldIncludeLastTile = false)
    {
        currentDirection = _direction;
        return ActualTilesLineLogic(_initialTile, currentDirection, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile);
    }

    /// <summary>
    /// Walks from _initialTile in the direction held in currentDirection for steps 1.._range,
    /// passes each tile to IncludeTileToReturnedShapesInLine, and stops as soon as that returns
    /// true. The start tile is added, first in the list, only when _shouldIncludeInitialTile is
    /// set, and it is not filtered.
    /// </summary>
    private List<TileBehaviour> ActualTilesLineLogic(TileBehaviour _initialTile, Directions _direction, int _range, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        // creation of list to be returned
        List<TileBehaviour> tilesToReturn = new List<TileBehaviour>();

        // added initial tile
        if (_shouldIncludeInitialTile)
        {
            tilesToReturn.Add(_initialTile);
        }

        // checking tile
        TileBehaviour currentTile = null;

        // the offset we want to add
        Vector2Int offsetToBeAdded = new Vector2Int();

        // determine offsetToBeAdded
        if (currentDirection == Directions.NORTH)
        {
            offsetToBeAdded = new Vector2Int(0, 1);
        }
        else if (currentDirection == Directions.SOUTH)
        {
            offsetToBeAdded = new Vector2Int(0, -1);
        }
        else if (currentDirection == Directions.EAST)
        {
            offsetToBeAdded = new Vector2Int(1, 0);
        }
        else if (currentDirection == Directions.WEST)
        {
            offsetToBeAdded = new Vector2Int(-1, 0);
        }
        else if (currentDirection == Directions.NORTHEAST)
        {
            offsetToBeAdded = new Vector2Int(1, 1);
        }
        else if (currentDirection == Directions.SOUTHEAST)
        {
            offsetToBeAdded = new Vector2Int(1, -1);
        }
        else if (currentDirection == Directions.SOUTHWEST)
        {
            offsetToBeAdded = new Vector2Int(-1, -1);
        }
        else if (currentDirection == Directions.NORTHWEST)
        {
            offsetToBeAdded = new Vector2Int(-1, 1);
        }

        // iterate in that direction for range tiles
        for (int i = 1; i <= _range; i++)
        {
            // Each tile is computed from the start, not from the previous tile: step i is start +
            // offset * i, so EAST from (2, 5) with _range 3 probes (3, 5), (4, 5) and (5, 5). A
            // position off the grid comes back null, which ends the line.
            currentTile = GetTileInPosition(_initialTile.myEntity.GetTileCoordinates() + offsetToBeAdded * i);
            // A true result means the line is blocked or has left the board, so later steps are
            // never probed even when they are within _range.
            if (IncludeTileToReturnedShapesInLine(tilesToReturn, currentTile, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _ifIsStoppingOnObstacleShouldIncludeLastTile))
            {
                break;
            }
        }

        // return
        return tilesToReturn;
    }

    /// <summary>
    ///  This bool determines if we should include the actual tile checked into the returned list of shapes, also says to the main string that maybe  we should stop calculating bullshit
    /// </summary>
    /// <returns> False if we want to check the next tile to the return list, true if we are in an obstacle and do not want other tiles</returns>
    private bool IncludeTileToReturnedShapesInLine(List<TileBehaviour> returnedShapedTiles, TileBehaviour currentTileChecking, bool _shouldStopIfObstacleOrAttackableThing, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        // A null tile (off the board) or an IsEmpty tile ends the line at once and is never added,
        // so holes in the map cut a line short the same way the board edge does.
        if (currentTileChecking != null && !currentTileChecking.myEntity.IsEmpty)
        {
            // first checking
            bool doesItExistIsObstacle;
            // With _shouldIgnoreWater set, the tile's IsObstacleIgnoreWater value replaces
            // IsObstacle as the obstacle test, and every decision below uses whichever value was
            // read.
            if (_shouldIgnoreWater)
            {
                doesItExistIsObstacle = currentTileChecking.myEntity.IsObstacleIgnoreWater;
            }
            else
            {
                doesItExistIsObstacle = currentTileChecking.myEntity.IsObstacle;
            }
            // Any entry in damageableElementsInTile marks the tile as holding attackable things.
            // This is tested separately from the obstacle test, so a tile can count as both.
            bool doesItExistAttackableThing = currentTileChecking.myEntity.damageableElementsInTile.Count > 0;

            bool noObjectsONTile = doesItExistIsObstacle == false && doesItExistAttackableThing == false;
            // taken it is the result after checking if there are things above the tile checking
            if (noObjectsONTile)
            {
                // A free tile is always added, and the walk continues to the next step.
                returnedShapedTiles.Add(currentTileChecking);
            }
            else
            {
                // Stopping mode: an occupant kind whose include flag is off ends the line there.
                // Example: an obstacle with _shouldIncludeObstacles false stops the walk, while a
                // tile holding only damageable elements with _shouldIncludeAttackableThings true
                // is added and the walk goes on past it.
                if (_shouldStopIfObstacleOrAttackableThing) // then we have to check anytime, and check if it is ok to return the current tile checking
                {
                    bool canWeAddAnEnemyType = true;

                    if ((doesItExistIsObstacle && _shouldIncludeObstacles == false) || (doesItExistAttackableThing && _shouldIncludeAttackableThings == false))
                    {
                        canWeAddAnEnemyType = false;
                    }

                    if (canWeAddAnEnemyType == false)
                    {
                        // Only a tile that holds damageable elements can be kept as the final
                        // tile; a blocking tile that is only an obstacle is never added here,
                        // whatever this flag says.
                        if (_ifIsStoppingOnObstacleShouldIncludeLastTile && doesItExistAttackableThing)
                        {
                            returnedShapedTiles.Add(currentTileChecking);
                        }

                        return true; // jump over the for cicle, we dont want to check for more tiles
                    }
                    else
                    {
                        returnedShapedTiles.Add(currentTileChecking);
                    }
                }
                else // we do not need to check anytime
                {
                    // Non-stopping mode never ends the walk on occupants: an occupied tile is
                    // added for each kind whose flag is on, is otherwise skipped, and the next
                    // step is still probed.
                    if (doesItExistIsObstacle && _shouldIncludeObstacles)
                    {
                        returnedShapedTiles.Add(currentTileChecking);
                    }

                    if (doesItExistAttackableThing && _shouldIncludeAttackableThings)
                    {
                        returnedShapedTiles.Add(currentTileChecking);
                    }
                }
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Concatenates the four cardinal lines from _initialTile, in the order NORTH, EAST, SOUTH,
    /// WEST, all with the same flags. Each line keeps its own blocking, so an obstacle to the north
    /// does not shorten the east line.
    /// </summary>
    public List<TileBehaviour> CalculateFourTileLines(TileBehaviour _initialTile, int _range, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> returnedShapedTile = new List<TileBehaviour>();

        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.NORTH, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.EAST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.SOUTH, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.WEST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        if (_shouldIncludeInitialTile)
        {
            // With the flag set, each of the four line calls puts its own copy of _initialTile at
            // the front of its part of the list, and List.Remove deletes only the first matching
            // entry per call, so this loop takes out two of those copies.
            for (int i = 0; i < 2; i++) // it exists because of the repeated _initialTile in the centre, we have to remove it twice
            {
                returnedShapedTile.Remove(_initialTile);
            }
        }

        return returnedShapedTile;
    }

    /// <summary>
    /// Four diagonal lines from _initialTile. Only the NORTHEAST call forwards
    /// _shouldIncludeInitialTile; the other three pass false, so the start tile appears at most
    /// once, at the head of the list.
    /// </summary>
    public List<TileBehaviour> CalcuteFourTileDiagonals(TileBehaviour _initialTile, int _range, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> returnedShapedTile = new List<TileBehaviour>();

        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.NORTHEAST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.SOUTHEAST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, false, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.SOUTHWEST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, false, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateTilesInLine(_initialTile, Directions.NORTHWEST, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, false, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        return returnedShapedTile;
    }

    /// <summary>
    /// Cardinal lines followed by diagonal lines, each part handling the start tile as described
    /// above; when the flag is set, one more Remove here drops the first remaining copy.
    /// </summary>
    public List<TileBehaviour> CalculateALLTileLines(TileBehaviour _initialTile, int _range, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> returnedShapedTile = new List<TileBehaviour>();

        returnedShapedTile.AddRange(CalculateFourTileLines(_initialTile, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        returnedShapedTile.AddRange(CalcuteFourTileDiagonals(_initialTile, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        if (_shouldIncludeInitialTile)
        {
            returnedShapedTile.Remove(_initialTile); // for only removing twice, we only need this one
        }

        return returnedShapedTile;
    }
    #endregion

    #region WIDE TILES
    /// <summary>
    /// Wide line aimed by two tiles: DetermineDirection picks the direction, then one parallel line
    /// is cast for each sideways offset from -_rangeHorizontal to _rangeHorizontal, starting beside
    /// _endingTile rather than _initialTile. Example: NORTH, _rangeHorizontal 1, _endingTile at (4,
    /// 6) gives lines starting at (3, 6), (4, 6) and (5, 6), each running north for _range steps.
    /// </summary>
    public List<TileBehaviour> CalculateWideHorizontalLine(TileBehaviour _initialTile, TileBehaviour _endingTile, int _range, int _rangeHorizontal, bool _shoudlStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> tilesToReturn = new List<TileBehaviour>();
        TileBehaviour currentTile = null;

        DetermineDirection(_initialTile, _endingTile);

        Vector2Int offsetToBeAdded = new Vector2Int();

        // The sideways offset is perpendicular to the travel: along x for NORTH or SOUTH and along
        // z for EAST or WEST. A diagonal direction leaves it at (0, 0), so every pass starts from
        // the same tile.
        if (currentDirection == Directions.NORTH || currentDirection == Directions.SOUTH)
        {
            offsetToBeAdded = new Vector2Int(1, 0);
        }
        else if (currentDirection == Directions.EAST || currentDirection == Directions.WEST)
        {
            offsetToBeAdded = new Vector2Int(0, 1);
        }

        for (int i = -_rangeHorizontal; i <= _rangeHorizontal; i++)
        {
            currentTile = GetTileInPosition(_endingTile.myEntity.GetTileCoordinates() + offsetToBeAdded * i);

            // Starting tiles off the board are skipped. A starting tile inside the board is not
            // filtered here; whether it is listed depends on _shouldIncludeInitialTile in the line
            // call.
            if (currentTile != null)
            {
                // Each parallel line goes through CalculateTilesInLine, which rewrites
                // currentDirection with the value it already holds, and each line blocks
                // independently of its neighbours.
                tilesToReturn.AddRange(CalculateTilesInLine(currentTile, currentDirection, _range, _shoudlStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
            }
        }

        return tilesToReturn;
    }

    /// <summary>
    /// Same wide pattern, but the direction is given directly and the parallel lines start beside
    /// _initialTile itself, so no second tile is needed.
    /// </summary>
    public List<TileBehaviour> CalculateWideHorizontalLine(TileBehaviour _initialTile, Directions _direction, int _range, int _rangeHorizontal, bool _shoudlStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> tilesToReturn = new List<TileBehaviour>();
        TileBehaviour currentTile = null;

        currentDirection = _direction;

        Vector2Int offsetToBeAdded = new Vector2Int();

        if (currentDirection == Directions.NORTH || currentDirection == Directions.SOUTH)
        {
            offsetToBeAdded = new Vector2Int(1, 0);
        }
        else if (currentDirection == Directions.EAST || currentDirection == Directions.WEST)
        {
            offsetToBeAdded = new Vector2Int(0, 1);
        }

        for (int i = -_rangeHorizontal; i <= _rangeHorizontal; i++)
        {
            currentTile = GetTileInPosition(_initialTile.myEntity.GetTileCoordinates() + offsetToBeAdded * i);
            if (currentTile != null)
            {
                tilesToReturn.AddRange(CalculateTilesInLine(currentTile, currentDirection, _range, _shoudlStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
            }
        }

        return tilesToReturn;
    }

    /// <summary>
    /// Wide lines in all four cardinal directions around _initialTile, concatenated without
    /// removing repeats. A tile reached by lines of two directions appears once for each: with
    /// _rangeHorizontal 1, (x+1, z+1) lies on the NORTH line from (x+1, z) and on the EAST line
    /// from (x, z+1).
    /// </summary>
    public List<TileBehaviour> CalculateFourWideTileLines(TileBehaviour _initialTile, int _range, int _rangeHorizontal, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> returnedShapedTile = new List<TileBehaviour>();

        returnedShapedTile.AddRange(CalculateWideHorizontalLine(_initialTile, Directions.NORTH, _range, _rangeHorizontal, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateWideHorizontalLine(_initialTile, Directions.EAST, _range, _rangeHorizontal, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateWideHorizontalLine(_initialTile, Directions.SOUTH, _range, _rangeHorizontal, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalculateWideHorizontalLine(_initialTile, Directions.WEST, _range, _rangeHorizontal, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        return returnedShapedTile;
    }

    /// <summary>
    /// Appends the four diagonal lines of length _range to the four wide cardinal lines. The
    /// diagonals are single lines not widened by _rangeHorizontal, and the two lists are joined as
    /// they are.
    /// </summary>
    public List<TileBehaviour> CalculateFourWideTileLinesWithDiagonals(TileBehaviour _initialTile, int _range, int _rangeHorizontal, bool _shouldStopIfObstacle, bool _shouldIgnoreWater, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, bool _ifIsStoppingOnObstacleShouldIncludeLastTile)
    {
        List<TileBehaviour> returnedShapedTile = new List<TileBehaviour>();

        returnedShapedTile.AddRange(CalculateFourWideTileLines(_initialTile, _range, _rangeHorizontal, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));
        returnedShapedTile.AddRange(CalcuteFourTileDiagonals(_initialTile, _range, _shouldStopIfObstacle, _shouldIgnoreWater, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile, _ifIsStoppingOnObstacleShouldIncludeLastTile));

        return returnedShapedTile;
    }

    #endregion

    #region TILE SQUARE LOGIC
    /// <summary>
    /// Square of half-width _range around _initialTile. Skipped are off-board and IsEmpty tiles,
    /// obstacles unless shouldAddObstacles is set, tiles with damageable elements unless
    /// _shouldIncludeAttackableThings is set, and the centre, which is appended last only when
    /// _shouldIncludeInitialTile is set. For _range 1, the full square with corners gives the 8
    /// surrounding tiles, and without corners it gives the 4 orthogonal ones.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInSquare(TileBehaviour _initialTile, int _range, bool shouldAddOnlyBorder, bool shouldAddCorners, bool shouldAddObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        List<TileBehaviour> listToReturn = new List<TileBehaviour>();

        for (int j = _range; j >= -_range; j--)
        {
            for (int i = -_range; i <= _range; i++)
            {
                // x takes j and z takes i, so the outer loop sweeps x from +_range down to
                // -_range, and that sweep sets the order of the returned list.
                TileBehaviour currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + j, _initialTile.myEntity.zCoordinate + i);

                if (currentTile == null || currentTile.myEntity.IsEmpty)
                {
                    continue;
                }

                if (shouldAddObstacles == false && currentTile.myEntity.IsObstacle)
                {
                    continue;
                }

                if (!_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count > 0)
                {
                    continue;
                }

                if (_initialTile.myEntity.zCoordinate + i >= gridSizeZ || _initialTile.myEntity.zCoordinate + i < 0) continue;

                if (_initialTile.myEntity.xCoordinate + j >= gridSizeX || _initialTile.myEntity.xCoordinate + j < 0) continue;

                if (currentTile == _initialTile) continue;

                // With corners kept, border mode takes the whole outer ring, where either offset
                // equals ±_range; for _range 2 that is 25 - 9 = 16 positions before the skips
                // above.
                if (shouldAddCorners)
                {
                    if (shouldAddOnlyBorder)
                    {
                        if (Mathf.Abs(i) == _range || Mathf.Abs(j) == _range) // placing it this way does not let the mark of all the corners, but it let it show if we only want the border (_shouldAddOnlyBorder)
                        {
                            listToReturn.Add(currentTile);
                        }
                    }
                    else
                    {
                        listToReturn.Add(currentTile);
                    }
                }
                else
                {
                    if (i == -_range && (j == _range || j == -_range)) // skip the corners
                    {
                        continue;
                    }
                    if (i == _range && (j == _range || j == -_range)) // skip the corners
                    {
                        continue;
                    }

                    // Without corners the four tiles where both offsets are at ±_range are dropped
                    // in both modes, so a _range 2 border yields 12 positions and a full _range 2
                    // square yields 25 - 1 - 4 = 20.
                    if (shouldAddOnlyBorder)
                    {
                        if (Mathf.Abs(i) == _range || Mathf.Abs(j) == _range) // placing it this way does not let the mark of all the corners, but it let it show if we only want the border (_shouldAddOnlyBorder)
                        {
                            listToReturn.Add(currentTile);
                        }
                    }
                    else
                    {
                        listToReturn.Add(currentTile);
                    }
                }
            }
        }

        // The centre is appended without the obstacle or damageable-element checks applied to the
        // other tiles.
        if (_shouldIncludeInitialTile)
        {
            listToReturn.Add(_initialTile);
        }
        return listToReturn;
    }

    /// <summary>
    /// Concentric square rings around _initialTile for sizes 0.._range-1, keeping even sizes when
    /// _isPair is true and odd sizes otherwise; each ring is a border-only square with corners.
    /// Example: _range 5 with _isPair true gives rings 0, 2 and 4. Ring 0 contributes only the
    /// centre, and with _shouldIncludeInitialTile set the centre is appended once per ring call, so
    /// here it appears three times.
    /// </summary>
    public List<TileBehaviour> CalculateTilesOnlyInEvenOrOdds(TileBehaviour _initialTile, int _range, bool _isPair, bool shouldAddObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        List<TileBehaviour> newListToReturn = new List<TileBehaviour>();

        for (int i = 0; i < _range; i++)
        {
            if (((i % 2 == 0) && _isPair || (i % 2 != 0) && !_isPair))
            {
                newListToReturn.AddRange(CalculateTilesInSquare(_initialTile, i, true, true, shouldAddObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile));
            }
        }
        return newListToReturn;
    }
    #endregion

    #region TILE RHOMBUS/DIAMOND LOGIC
    /// <summary>
    /// Rhombus around _initialTile. Border mode builds the ring at Manhattan distance range
    /// directly from coordinates. Full mode floods outward through each tile's neighbours list for
    /// range rings and checks no tile properties while doing so. Either way the collected set goes
    /// through GetListWithTilesToReturn, which drops nulls and IsEmpty tiles and applies the
    /// obstacle and attackable flags.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInRhombus(TileBehaviour _initialTile, int range, bool shouldBeOnlyBorder, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        var visitedTiles = new HashSet<TileBehaviour>();
        var tilesToCheck = new HashSet<TileBehaviour>();
        var tilesToAdd = new HashSet<TileBehaviour>();
        int currentMovementIncrease = 0;

        // getting only the borders of the "rhombus"
        if (shouldBeOnlyBorder)
        {
            // For each x offset i, the tiles with |i| + |dz| = range are added. At i = -range both
            // expressions name the same tile and the HashSet keeps one copy. Example range 2:
            // (x-2, z), (x-1, z±1), (x, z±2), (x+1, z±1), (x+2, z).
            for (int i = -range; i <= range; i++)
            {

                if (i == Mathf.Abs(range))
                {
                    // Off-board positions come back null and go into the set as a single null
                    // entry, which the final filter removes.
                    visitedTiles.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + i, _initialTile.myEntity.zCoordinate));
                }
                else
                {
                    visitedTiles.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + i, _initialTile.myEntity.zCoordinate + range - Mathf.Abs(i)));
                    visitedTiles.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + i, _initialTile.myEntity.zCoordinate - range + Mathf.Abs(i)));
                }

            }

            if (_shouldIncludeInitialTile == false)
            {
                visitedTiles.Remove(_initialTile);
            }
        }
        else // getting all the rhombus
        {
            // adding current tile tp list so as to calculate neighbours
            tilesToCheck.Add(_initialTile);
            visitedTiles.Add(_initialTile);

            while (tilesToCheck.Count > 0)
            {
                // add one per each iteration
                currentMovementIncrease++;

                // Same ring counting as the movement flood: range rings are expanded, and range 0
                // leaves only the centre.
                if (currentMovementIncrease > range) // jump from the cycle whenever the current movement increase is greater than range
                {
                    break;
                }

                // adding current tile tp list so as to calculate neighbours
                foreach (var tileStoredInList in tilesToCheck)
                {
                    foreach (var neighbour in tileStoredInList.myEntity.neighbours)
                    {
                        // we are sure we have visited this neighbour, meaning that this neighbour will be checked for new tilesToCheck
                        if (!visitedTiles.Contains(neighbour))
                        {
                            visitedTiles.Add(neighbour);
                            tilesToAdd.Add(neighbour);
                        }
                    }
                }

                // new tiles found will certainly be tilesToCheck in the next loop
                tilesToCheck.Clear();
                foreach (var tileToAdd in tilesToAdd)
                {
                    tilesToCheck.Add(tileToAdd);
                }
                tilesToAdd.Clear();
            }
        }

        // With the flag off the centre is dropped. In border mode the centre is only present for
        // range 0, where the ring is the centre itself.
        if (_shouldIncludeInitialTile == false)
        {
            visitedTiles.Remove(_initialTile);
        }

        // return the list
        return GetListWithTilesToReturn(new List<TileBehaviour>(visitedTiles), _initialTile, _shouldIncludeObstacles, _shouldIncludeAttackableThings);
    }

    /// <summary>
    /// Stacks rhombus borders for ring sizes _minRange up to range - 1; the loop excludes range
    /// itself. Example: range 4 with _minRange 2 gives rings 2 and 3. With _minRange 0 and
    /// _shouldIncludeInitialTile set, ring 0 contributes the centre.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInRhombusWithMinimumRange(TileBehaviour _initialTile, int range, int _minRange, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        List<TileBehaviour> listToReturn = new List<TileBehaviour>();

        // get all the tiles
        for (int i = 0; i < range; i++)
        {
            if (i >= _minRange)
            {
                listToReturn.AddRange(CalculateTilesInRhombus(_initialTile, i, true, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile));
            }
        }
        return listToReturn;
    }
    #endregion

    #region TILE CONE LOGIC
    /// <summary>
    /// Cone toward _endingTile: DetermineDirection sets the direction and the worker builds the
    /// fan. Only the four cardinal directions produce tiles.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInCone(TileBehaviour _initialTile, TileBehaviour _endingTile, int _range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        DetermineDirection(_initialTile, _endingTile);

        return ActualTileConeLogic(_initialTile, currentDirection, _range, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile);
    }

    /// <summary>
    /// Cone in a given direction, with the same rule that only cardinal directions produce tiles.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInCone(TileBehaviour _initialTile, TileManagerEntity.Directions _direction, int _range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        currentDirection = _direction;
        return ActualTileConeLogic(_initialTile, currentDirection, _range, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile);
    }

    /// <summary>
    /// Triangular fan opening away from _initialTile: row i (0.._range-1) lies i + 1 tiles ahead
    /// and spans 2i + 1 tiles across. Example NORTH, _range 3 from (5, 5): (5, 6), then (4..6, 7),
    /// then (3..7, 8), nine tiles before filtering. A diagonal direction matches no branch, so the
    /// result holds nothing but the optional start tile.
    /// </summary>
    private List<TileBehaviour> ActualTileConeLogic(TileBehaviour _initialTile, TileManagerEntity.Directions _direction, int range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        List<TileBehaviour> listToReturn = new List<TileBehaviour>();
        TileBehaviour currentTile;

        // Rows are counted from 0, so checkedRange = _range - 1 gives exactly _range rows; a
        // _range of 0 or less gives none.
        int checkedRange = range - 1;

        if (_direction == Directions.NORTH)
        {
            for (int i = 0; i <= checkedRange; i++)
            {
                for (int j = -i; j <= i; j++)
                {
                    if (i == 0)
                    {
                        // Row 0 is the single tile straight ahead, read from the stored
                        // tileNeighbourUp reference rather than through the coordinate lookup used
                        // for the wider rows.
                        currentTile = _initialTile.myEntity.tileNeighbourUp;
                    }
                    else
                    {
                        currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + j, _initialTile.myEntity.zCoordinate + i + 1);
                    }

                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        // Without _shouldIncludeAttackableThings, a tile qualifies only if it is
                        // IsBasic and holds no damageable elements; a tile that fails can still be
                        // added as an obstacle when _shouldIncludeObstacles is set.
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                 listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.EAST)
        {
            // Same fan turned east: rows advance in +x and spread along z, with row 0 taken from
            // tileNeighbourRight.
            for (int i = 0; i <= checkedRange; i++)
            {
                for (int j = -i; j <= i; j++)
                {
                    if (i == 0)
                    {
                        currentTile = _initialTile.myEntity.tileNeighbourRight;
                    }
                    else
                    {
                        currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + i + 1, _initialTile.myEntity.zCoordinate + j);
                    }

                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.SOUTH)
        {
            // Same fan turned south: rows advance in -z and spread along x, with row 0 taken from
            // tileNeighbourDown.
            for (int i = 0; i <= checkedRange; i++)
            {
                for (int j = -i; j <= i; j++)
                {
                    if (i == 0)
                    {
                        currentTile = _initialTile.myEntity.tileNeighbourDown;
                    }
                    else
                    {
                        currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + j, _initialTile.myEntity.zCoordinate - i - 1);
                    }

                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.WEST)
        {
            // Same fan turned west: rows advance in -x and spread along z, with row 0 taken from
            // tileNeighbourLeft.
            for (int i = 0; i <= checkedRange; i++)
            {
                for (int j = -i; j <= i; j++)
                {
                    if (i == 0)
                    {
                        currentTile = _initialTile.myEntity.tileNeighbourLeft;
                    }
                    else
                    {
                        currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate - i - 1, _initialTile.myEntity.zCoordinate + j);
                    }

                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }

        // The start tile is appended after the fan without any filtering.
        if (_shouldIncludeInitialTile)
        {
            listToReturn.Add(_initialTile);
        }

        return listToReturn;
    }

    /// <summary>
    /// Reverse cone toward _endingTile; DetermineDirection sets the direction first, and only
    /// cardinal directions produce tiles.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInReverseCone(TileBehaviour _initialTile, TileBehaviour _endingTile, int _range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        DetermineDirection(_initialTile, _endingTile);
        return ActualTileReverseConeLogic(_initialTile, currentDirection, _range, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile);
    }

    /// <summary>
    /// Reverse cone in a given direction, stored in currentDirection before the worker runs.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInReverseCone(TileBehaviour _initialTile, TileManagerEntity.Directions _direction, int _range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        currentDirection = _direction;
        return ActualTileReverseConeLogic(_initialTile, currentDirection, _range, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile);
    }

    /// <summary>
    /// Inverted fan: the widest row sits next to _initialTile and the rows narrow to a single tip.
    /// Row i (1.._range) is i tiles ahead and spans j from -(_range - i) to _range - i. Example
    /// NORTH, _range 3 from (5, 5): (3..7, 6), (4..6, 7), (5, 8), nine tiles before filtering. As
    /// with the cone, diagonal directions produce nothing.
    /// </summary>
    private List<TileBehaviour> ActualTileReverseConeLogic(TileBehaviour _initialTile, TileManagerEntity.Directions _direction, int range, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        List<TileBehaviour> listToReturn = new List<TileBehaviour>();
        TileBehaviour currentTile;

        if (_direction == Directions.NORTH)
        {
            for (int i = 1; i <= range; i++)
            {
                for (int j = -range + i; j <= range - i; j++)
                {
                    currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + j, _initialTile.myEntity.zCoordinate + i);
                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        // Same tile test as the forward cone: without the attackable flag a tile
                        // must be IsBasic and free of damageable elements, and otherwise it can
                        // still enter as an obstacle when _shouldIncludeObstacles is set.
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.EAST)
        {
            for (int i = 1; i <= range; i++)
            {
                for (int j = -range + i; j <= range - i; j++)
                {
                    currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + i, _initialTile.myEntity.zCoordinate + j);
                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.SOUTH)
        {
            for (int i = 1; i <= range; i++)
            {
                for (int j = -range + i; j <= range - i; j++)
                {
                    currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate + j, _initialTile.myEntity.zCoordinate - i);
                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        else if (_direction == Directions.WEST)
        {
            for (int i = 1; i <= range; i++)
            {
                for (int j = -range + i; j <= range - i; j++)
                {
                    currentTile = GetTileInPosition(_initialTile.myEntity.xCoordinate - i, _initialTile.myEntity.zCoordinate + j);
                    if (currentTile != null && !currentTile.myEntity.IsEmpty)
                    {
                        if ((_shouldIncludeAttackableThings && currentTile.myEntity.damageableElementsInTile.Count >= 0) || (!_shouldIncludeAttackableThings && currentTile.myEntity.IsBasic && currentTile.myEntity.damageableElementsInTile.Count == 0))
                        {
                            listToReturn.Add(currentTile);
                        }
                        else
                        {
                            if (_shouldIncludeObstacles && currentTile.myEntity.IsObstacle)
                            {
                                listToReturn.Add(currentTile);
                            }
                        }
                    }
                }
            }
        }
        // The start tile is appended last without filtering.
        if (_shouldIncludeInitialTile)
        {
            listToReturn.Add(_initialTile);
        }
        return listToReturn;
    }
    #endregion

    #region TILE CIRCLE LOGIC
    /// <summary>
    /// Ring at distance radius built from four straight edges plus diagonal connector steps, then
    /// filtered by GetListWithTilesToReturn. Example radius 3: edge half-width 1 and one connector,
    /// giving (x-1..x+1, z±3), (x±3, z-1..z+1) and (x±2, z±2), 16 positions before filtering.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInCircleBorderTypeSimilarToRhombus(TileBehaviour _initialTile, int radius, bool shouldIncludeObstacles, bool _shouldIncludeAttackableThings)
    {
        List<TileBehaviour> newListToReturn = new List<TileBehaviour>();

        int secondAxisSize;
        int mainAxisSize;

        // iterate into odd radius number or even
        if (radius % 2 != 0)
        {
            secondAxisSize = radius;
            mainAxisSize = (radius - 1) / 2;
        }
        else
        {
            secondAxisSize = (radius - 1);
            mainAxisSize = radius / 2;
        }

        // define two symmetric lines across the circle shape
        int firstIterationStart = (secondAxisSize) / 2;

        // firstIterationStart is half the edge width by integer division, so each straight edge
        // spans 2 * firstIterationStart + 1 tiles centred on the axis. For radius 0 it is 0,
        // because -1 / 2 truncates to 0, and all four adds land on the centre.
        for (int k = -firstIterationStart; k <= firstIterationStart; k++)
        {
            // define the sides with one line through
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + k, _initialTile.myEntity.zCoordinate + radius));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + k, _initialTile.myEntity.zCoordinate - radius));

            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius, _initialTile.myEntity.zCoordinate + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius, _initialTile.myEntity.zCoordinate + k));
        }

        // now for the straight line completing the circle shape
        for (int k = 1; k <= mainAxisSize; k++)
        {
            // define the sides with the line going from one side to another
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius + k, _initialTile.myEntity.zCoordinate + firstIterationStart + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius + k, _initialTile.myEntity.zCoordinate - firstIterationStart - k));

            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius - k, _initialTile.myEntity.zCoordinate + firstIterationStart + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius - k, _initialTile.myEntity.zCoordinate - firstIterationStart - k));
        }
        // Repeated positions are not removed here; only nulls, IsEmpty tiles and tiles the flags
        // exclude are dropped.
        return GetListWithTilesToReturn(newListToReturn, _initialTile, shouldIncludeObstacles, _shouldIncludeAttackableThings);
    }

    /// <summary>
    /// Same edge-and-connector construction, but even radii get a wider edge of radius + 1 and
    /// radius/2 - 1 connectors. Radius 2 gives edges (x-1..x+1, z±2) and (x±2, z-1..z+1) with no
    /// connectors: 12 positions forming a square ring without corners. Odd radii give the same
    /// positions as the rhombus-like version.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInCircleBorderTypeSimilarToSquare(TileBehaviour _initialTile, int radius, bool shouldIncludeObstacles, bool _shouldIncludeAttackableThings)
    {
        List<TileBehaviour> newListToReturn = new List<TileBehaviour>();

        int secondAxisSize;
        int mainAxisSize;

        // iterate into odd radius number or even
        if (radius % 2 != 0)
        {
            secondAxisSize = radius;
            mainAxisSize = ((radius - 1) / 2);
        }
        else
        {
            // For radius 0 the edge width is 1 (half 0) and the connector count is -1, so only the
            // centre is produced, four times.
            secondAxisSize = radius + 1;
            mainAxisSize = (radius / 2) - 1;
        }

        // define two symmetric lines across the circle shape
        int firstIterationStart = (secondAxisSize) / 2;

        for (int k = -firstIterationStart; k <= firstIterationStart; k++)
        {
            // define the sides with one line through
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + k, _initialTile.myEntity.zCoordinate + radius));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + k, _initialTile.myEntity.zCoordinate - radius));

            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius, _initialTile.myEntity.zCoordinate + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius, _initialTile.myEntity.zCoordinate + k));
        }

        // now for the straight line completing the circle shape
        for (int k = 1; k <= mainAxisSize; k++)
        {
            // define the sides with the line going from one side to another
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius + k, _initialTile.myEntity.zCoordinate + firstIterationStart + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate - radius + k, _initialTile.myEntity.zCoordinate - firstIterationStart - k));

            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius - k, _initialTile.myEntity.zCoordinate + firstIterationStart + k));
            newListToReturn.Add(GetTileInPosition(_initialTile.myEntity.xCoordinate + radius - k, _initialTile.myEntity.zCoordinate - firstIterationStart - k));
        }
        return GetListWithTilesToReturn(newListToReturn, _initialTile, shouldIncludeObstacles, _shouldIncludeAttackableThings);
    }

    /// <summary>
    /// Filled circle: unions both ring styles for every radius 0.._radius in a HashSet, so repeated
    /// tiles collapse to one. Each ring is filtered before the union, so a tile excluded by the
    /// flags is excluded at every radius. Radius 0 contributes the centre, which is removed
    /// afterwards unless _shouldIncludeInitialTile is set. The result order follows the HashSet.
    /// </summary>
    public List<TileBehaviour> CalculateTilesInCircleWithInterior(TileBehaviour _initialTile, int _radius, bool _shouldIncludeObstacles = false, bool _shouldIncludeAttackableThings = true, bool _shouldIncludeInitialTile = false)
    {
        HashSet<TileBehaviour> hashTilesToReturn = new HashSet<TileBehaviour>();
        for (int i = 0; i <= _radius; i++)
        {
            hashTilesToReturn.UnionWith(CalculateTilesInCircleBorderTypeSimilarToRhombus(_initialTile, i, _shouldIncludeObstacles, _shouldIncludeAttackableThings));
            hashTilesToReturn.UnionWith(CalculateTilesInCircleBorderTypeSimilarToSquare(_initialTile, i, _shouldIncludeObstacles, _shouldIncludeAttackableThings));
        }

        if (_shouldIncludeInitialTile == false)
        {
            hashTilesToReturn.Remove(_initialTile);
        }

        return new List<TileBehaviour>(hashTilesToReturn);
    }

    /// <summary>
    /// Shared filter: drops null and IsEmpty entries, keeps free tiles, and keeps an occupied tile
    /// only for the kinds whose flag is on. It always uses IsObstacle, never the water variant,
    /// does not read _initialTile, keeps the input order and lets repeated entries through.
    /// </summary>
    private List<TileBehaviour> GetListWithTilesToReturn(List<TileBehaviour> returnedShapedTiles, TileBehaviour _initialTile, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings)
    {
        // creating list to return
        List<TileBehaviour> newListToReturn = new List<TileBehaviour>();

        // check on each tile of the newListToReturn
        if (returnedShapedTiles.Count > 0)
        {
            for (int i = 0; i < returnedShapedTiles.Count; i++)
            {
                TileBehaviour tileBehaviourToChange = returnedShapedTiles[i];
                if (tileBehaviourToChange != null && !tileBehaviourToChange.myEntity.IsEmpty)
                {
                    bool doesItExistIsObstacle = tileBehaviourToChange.myEntity.IsObstacle;
                    bool doesItExistAttackableThing = tileBehaviourToChange.myEntity.damageableElementsInTile.Count > 0;
                    bool noObjectsONTile = doesItExistIsObstacle == false && doesItExistAttackableThing == false;

                    // first we make sure that there are no objects on the tile, then we add -> if we don't, then we check the bools
                    if (noObjectsONTile)
                    {
                        newListToReturn.Add(tileBehaviourToChange);
                    }
                    else
                    {
                        if (doesItExistIsObstacle && _shouldIncludeObstacles)
                        {
                            newListToReturn.Add(tileBehaviourToChange);
                        }

                        // Checked independently of the obstacle test above, so with both flags set
                        // a tile that is both kinds gets two entries.
                        if (doesItExistAttackableThing && _shouldIncludeAttackableThings)
                        {
                            newListToReturn.Add(tileBehaviourToChange);
                        }
                    }
                }
            }
        }
        return newListToReturn;
    }

    /// <summary>
    /// Draws up to _maxNumberOfRandomTiles distinct entries at random, without replacement, from
    /// the filled circle. _initialTile is always the first entry regardless of
    /// _shouldIncludeInitialTile; that flag only decides whether the centre is also among the
    /// candidates. Example: radius 1 leaving 4 candidates with max 6 gives 4 draws, then the empty
    /// pool ends the loop, for 5 entries.
    /// </summary>
    public List<TileBehaviour> CalculateRandomTilesInCircle(TileBehaviour _initialTile, int _radius, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile, int _maxNumberOfRandomTiles)
    {
        List<TileBehaviour> tilesReturned = new List<TileBehaviour>(CalculateTilesInCircleWithInterior(_initialTile, _radius, _shouldIncludeObstacles, _shouldIncludeAttackableThings, _shouldIncludeInitialTile));
        List<TileBehaviour> listToReturn = new List<TileBehaviour>();

        listToReturn.Add(_initialTile);

        int randomNumberToGet;
        for (int i = 0; i < _maxNumberOfRandomTiles; i++)
        {
            if (tilesReturned.Count <= 0)
            {
                break;
            }
            else
            {
                // UnityEngine's integer Random.Range excludes its upper bound, so the index is
                // always valid, and RemoveAt keeps the same tile from being drawn twice.
                randomNumberToGet = Random.Range(0, tilesReturned.Count);
                listToReturn.Add(tilesReturned[randomNumberToGet]);
                tilesReturned.RemoveAt(randomNumberToGet);
            }
        }
        return listToReturn;
    }


    /// <summary>
    /// Target tile plus the one tile directly beyond it as seen from the attacker. The
    /// attacker-to-target offset is sorted into an octant, and the step continues along the
    /// dominant axis, or diagonally when |dx| equals |dz|. Example: attacker (2, 2) and target (5,
    /// 3) give offset (3, 1), x dominant, step (1, 0), so (6, 3) is added. The extra tile is
    /// filtered; the target itself is not.
    /// </summary>
    public List<TileBehaviour> CalculateOneTileAndBehindIncludingImperfectDiagonals(TileBehaviour _tileSelected, TileBehaviour _attackerTile, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        HashSet<TileBehaviour> tilesReturned = new HashSet<TileBehaviour>();
        tilesReturned.Add(_tileSelected);

        // now we have to create the line related thingy
        // getting coordinates
        Vector2Int attackerCoords = _attackerTile.myEntity.GetTileCoordinates();
        Vector2Int selectedCoords = _tileSelected.myEntity.GetTileCoordinates();

        // the offset we will add to get another tile to the line
        Vector2Int auxOffset = new Vector2Int(selectedCoords.x - attackerCoords.x, selectedCoords.y - attackerCoords.y);
        Vector2Int offsetToAdd = new Vector2Int(0, 0);

        // calculating the octant position of the offset thing in order choose between an adjacent tile or a diagonal one
        octantPosition _octantPosition;
        if (Mathf.Abs(auxOffset.x) > Mathf.Abs(auxOffset.y))
        {
            _octantPosition = octantPosition.XGreaterThanY;
        }
        else if (Mathf.Abs(auxOffset.x) < Mathf.Abs(auxOffset.y))
        {
            _octantPosition = octantPosition.XLesserThanY;
        }
        else
        {
            _octantPosition = octantPosition.XEqualThanY;
        }

        // mirroring section
        if (auxOffset.x > 0) // char down
        {
            if (auxOffset.y > 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(1, 0);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(1, 1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(0, 1);
                }
            }
            else if (auxOffset.y < 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(1, 0);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(0, -1);
                }
            }
            else
            {
                // A pure x offset steps along x only, continuing away from the attacker.
                offsetToAdd = new Vector2Int(1, 0);
            }
        }
        else if (auxOffset.x < 0) // char up
        {
            if (auxOffset.y > 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(-1, 0);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(-1, 1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(0, 1);
                }
            }
            else if (auxOffset.y < 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(-1, 0);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(-1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(0, -1);
                }
            }
            else
            {
                offsetToAdd = new Vector2Int(-1, 0);
            }
        }
        else
        {
            if (auxOffset.y > 0) // char right
            {
                offsetToAdd = new Vector2Int(0, 1);
            }
            else if (auxOffset.y < 0)  // char left
            {
                offsetToAdd = new Vector2Int(0, -1);
            }
        }
        // If attacker and target share a tile, the offset stays (0, 0), this lookup returns the
        // target itself, and the HashSet keeps a single copy.
        TileBehaviour currentLineTile = GetTileInPosition(_tileSelected.myEntity.GetTileCoordinates() + offsetToAdd);

        if (currentLineTile != null && !currentLineTile.myEntity.IsEmpty)
        {
            bool doesItExistIsObstacle = currentLineTile.myEntity.IsObstacle;
            bool doesItExistAttackableThing = currentLineTile.myEntity.damageableElementsInTile.Count > 0;
            // this bool var makes sure that the added obect, in the case that it is an obstacleor doesItExistIsObstacle, is according to the conditions of this method
            if (((doesItExistIsObstacle == false && doesItExistAttackableThing == false)) || (_shouldIncludeAttackableThings && doesItExistAttackableThing) || (_shouldIncludeObstacles && doesItExistIsObstacle))
            {
                tilesReturned.Add(currentLineTile);
            }
        }

        // With the flag off, only the tile beyond the target can remain, or nothing when it was
        // filtered out or lies off the board.
        if (!_shouldIncludeInitialTile)
        {
            tilesReturned.Remove(_tileSelected);
        }

        return new List<TileBehaviour>(tilesReturned);
    }

    /// <summary>
    /// Target tile plus its two side tiles across the attack line. The same octant test picks a
    /// pair of opposite offsets perpendicular to the dominant axis, or to the diagonal when |dx|
    /// equals |dz|. Example: attacker (2, 2) and target (5, 3) make x dominant, so the offsets are
    /// (0, 1) and (0, -1), giving (5, 4) and (5, 2). A diagonal offset of (2, 2) picks (-1, 1) and
    /// (1, -1).
    /// </summary>
    public List<TileBehaviour> CalculateOneTileAndSidesIncludingImperfectDiagonals(TileBehaviour _tileSelected, TileBehaviour _attackerTile, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile)
    {
        HashSet<TileBehaviour> tilesReturned = new HashSet<TileBehaviour>();
        tilesReturned.Add(_tileSelected);

        // now we have to create the line related thingy
        // getting coordinates
        Vector2Int attackerCoords = _attackerTile.myEntity.GetTileCoordinates();
        Vector2Int selectedCoords = _tileSelected.myEntity.GetTileCoordinates();

        // the offset we will add to get another tile to the line
        Vector2Int auxOffset = new Vector2Int(selectedCoords.x - attackerCoords.x, selectedCoords.y - attackerCoords.y);
        Vector2Int offsetToAdd = new Vector2Int(0, 0);
        Vector2Int offsetToAddSecond = new Vector2Int(0, 0);

        // calculating the octant position of the offset thing in order to choose the tiles between some designed that make effectively "sides".
        octantPosition _octantPosition;
        if (Mathf.Abs(auxOffset.x) > Mathf.Abs(auxOffset.y))
        {
            _octantPosition = octantPosition.XGreaterThanY;
        }
        else if (Mathf.Abs(auxOffset.x) < Mathf.Abs(auxOffset.y))
        {
            _octantPosition = octantPosition.XLesserThanY;
        }
        else
        {
            _octantPosition = octantPosition.XEqualThanY;
        }

        // mirroring section
        if (auxOffset.x > 0) // char down
        {
            if (auxOffset.y > 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(0, 1);
                    offsetToAddSecond = new Vector2Int(0, -1);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(-1, 1);
                    offsetToAddSecond = new Vector2Int(1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(1, 0);
                    offsetToAddSecond = new Vector2Int(-1, 0);
                }
            }
            else if (auxOffset.y < 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(0, 1);
                    offsetToAddSecond = new Vector2Int(0, -1);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(1, 1);
                    offsetToAddSecond = new Vector2Int(-1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(1, 0);
                    offsetToAddSecond = new Vector2Int(-1, 0);
                }
            }
            else
            {
                offsetToAdd = new Vector2Int(0, 1);
                offsetToAddSecond = new Vector2Int(0, -1);
            }
        }
        else if (auxOffset.x < 0) // char up
        {
            if (auxOffset.y > 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(0, 1);
                    offsetToAddSecond = new Vector2Int(0, -1);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(1, 1);
                    offsetToAddSecond = new Vector2Int(-1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(1, 0);
                    offsetToAddSecond = new Vector2Int(-1, 0);
                }
            }
            else if (auxOffset.y < 0)
            {
                if (_octantPosition == octantPosition.XGreaterThanY)
                {
                    offsetToAdd = new Vector2Int(0, 1);
                    offsetToAddSecond = new Vector2Int(0, -1);
                }
                else if (_octantPosition == octantPosition.XEqualThanY)
                {
                    offsetToAdd = new Vector2Int(-1, 1);
                    offsetToAddSecond = new Vector2Int(1, -1);
                }
                else
                {
                    offsetToAdd = new Vector2Int(1, 0);
                    offsetToAddSecond = new Vector2Int(-1, 0);
                }
            }
            else
            {
                offsetToAdd = new Vector2Int(0, 1);
                offsetToAddSecond = new Vector2Int(0, -1);
            }
        }
        else
        {
            if (auxOffset.y > 0) // char right
            {
                offsetToAdd = new Vector2Int(1, 0);
                offsetToAddSecond = new Vector2Int(-1, 0);
            }
            else if (auxOffset.y < 0)  // char left
            {
                offsetToAdd = new Vector2Int(1, 0);
                offsetToAddSecond = new Vector2Int(-1, 0);
            }
        }

        // Both side tiles are looked up first and filtered in one pass; either may be null at the
        // board edge. When attacker and target share a tile, both offsets stay (0, 0) and only the
        // target itself is produced.
        List<TileBehaviour> currentLineTiles = new List<TileBehaviour>();
        currentLineTiles.Add(GetTileInPosition(_tileSelected.myEntity.GetTileCoordinates() + offsetToAdd));
        currentLineTiles.Add(GetTileInPosition(_tileSelected.myEntity.GetTileCoordinates() + offsetToAddSecond));

        for (int i = 0; i < currentLineTiles.Count; i++)
        {
            TileBehaviour currentLineTile = currentLineTiles[i];

            if (currentLineTile != null && !currentLineTile.myEntity.IsEmpty)
            {
                bool doesItExistIsObstacle = currentLineTile.myEntity.IsObstacle;
                bool doesItExistAttackableThing = currentLineTile.myEntity.damageableElementsInTile.Count > 0;
                // this bool var makes sure that the added obect, in the case that it is an obstacleor doesItExistIsObstacle, is according to the conditions of this method
                if (((doesItExistIsObstacle == false && doesItExistAttackableThing == false)) || (_shouldIncludeAttackableThings && doesItExistAttackableThing) || (_shouldIncludeObstacles && doesItExistIsObstacle))
                {
                    tilesReturned.Add(currentLineTile);
                }
            }
        }

        // Same optional removal as the one-tile-behind pattern: with the flag off, only the
        // accepted side tiles remain, at most two.
        if (!_shouldIncludeInitialTile)
        {
            tilesReturned.Remove(_tileSelected);
        }

        return new List<TileBehaviour>(tilesReturned);
    }


    #endregion

}
