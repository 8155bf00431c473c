/*
 * Builds a playable tile map from a combat node's two string layouts, then fills it with borders,
 * fog, objectives, mountain ranges, enemies, destroyable blocks and a decorative highway. The
 * logic layout decides what each cell holds, and the visual layout picks its prefab. Init runs the
 * steps in a fixed order: the grid arrays and neighbour links must exist before borders,
 * pathfinding and range walks use them, enemies must exist before turns are counted, and the
 * destroyable count must be rolled before destroyables are placed. Grid state lives on the shared
 * TileManagerEntity, and CreateGrid fills candidate tile lists that later steps read and shrink.
 * CalculatePath is a public A* search over the neighbour links; here it keeps enemies able to
 * reach a player spawn and routes the highway.
 */
using System.Collections.Generic;
using Characters;
using Characters.Enemies;
using UnityEngine;
using Random = UnityEngine.Random;

public class TileManager : MonoBehaviour
{
    /// <summary>
    /// Holds the grid arrays, sizes, candidate tile lists and rolled counts that the build steps
    /// read and write; Init replaces it before anything else runs.
    /// </summary>
    public TileManagerEntity myEntity;

    /// <summary>
    /// Supplies the camera, which parents the ambient particles and initialises sprite viewers, and
    /// the act settings behind the enemy, objective and turn counts; it is also passed into each
    /// tile and element Init.
    /// </summary>
    private LevelReferences currentLevelReferences;
    /// <summary>
    /// Every enemy config of the act; a spawn tile whose string names a specific enemy is matched
    /// against designedEnemyString here.
    /// </summary>
    public List<EnemyConfig> allCurrentActEnemiesConfig;
    /// <summary>
    /// Weighted pool for generic spawn tiles; CreateEnemies scales its spawnProbability values to
    /// sum to 100 and sorts it from highest to lowest before rolling.
    /// </summary>
    public List<EnemyConfig> currentLevelInfoEnemiesConfiguration;
    public RepresentationPool.BiomeType currentBiomeMap;
    /// <summary>
    /// Bounds for the enemy roll in CreateEnemies, both computed with integer percentages.
    /// </summary>
    private int maxEnemyNumber, minEnemyNumber;
    private List<TileBehaviour> currentTilesLandmark = new List<TileBehaviour>();
    /// <summary>
    /// Scratch list holding the path that CheckEnemyPathToSpawns is examining; it is cleared after
    /// each use.
    /// </summary>
    private List<TileBehaviour> tilePathChecking = new List<TileBehaviour>();
    /// <summary>
    /// Tiles chosen by CreateDestObst to hold a destroyable. The urban size count and the street
    /// pieces test membership here, so the list is filled completely before any of those checks
    /// run.
    /// </summary>
    private List<TileBehaviour> allTilesWithDestroyableObstacle = new List<TileBehaviour>();
    /// <summary>
    /// Last object instantiated by InitObjectsSpriteViewer or CreateDestObst. Callers read it right
    /// after that call, and the road helpers parent their street pieces under it.
    /// </summary>
    private GameObject tempOb;

    /// <summary>
    /// Must run before the other build methods, which all read myEntity and the references set
    /// here.
    /// </summary>
    public void Init(TileManagerEntity newTileManagerEntity, LevelReferences newActualLevelReferences, RunNodeTypeCombat combatNode)
    {
        // Assigned first because every later step reaches grid state through it.
        myEntity = newTileManagerEntity;

        // New factories on each Init; CreateGrid, CreateObjectives and CreateDestObst build tile
        // and element entities through them.
        myEntity.myTileEntityFactory = new TileEntityFactory();
        myEntity.myElementInTileEntityFactory = new TileElementEntityFactory();

        //Referencias a otros managers
        currentLevelReferences = newActualLevelReferences;

        //Recibo el nivel que he de crear de mapa
        myEntity.currentRunNodeTypeEntity = combatNode;

        //Paso del nivel a crear a MasterUI
        myEntity.currentLevelInfoToCreate = combatNode.MyLevel;

        //Configuracion de enemigos
        allCurrentActEnemiesConfig = new List<EnemyConfig>(combatNode.GetAllCurrentActEnemiesConfigs());
        // Copies, so the sort in CreateEnemies leaves the node's own lists in their order. The
        // EnemyConfig objects inside are the same ones the node holds.
        currentLevelInfoEnemiesConfiguration = new List<EnemyConfig>(combatNode.GetPossibleEnemiesInNode());

        //Leo la info de los tiles del mapa
        myEntity.currentLevelInfoToCreateFirstLayer = combatNode.LogicLayout;
        // Both layouts are indexed [z, x], rows first.
        myEntity.currentLevelInfoToCreateSecondLayer = combatNode.VisualLayout;

        //Saco altura y ancho del mapa
        myEntity.gridSizeX = myEntity.currentLevelInfoToCreateFirstLayer.GetLength(1);
        myEntity.gridSizeZ = myEntity.currentLevelInfoToCreateSecondLayer.GetLength(0);

        //Total de tiles totales sin contar los vacios
        myEntity.totalTilesWithoutEmptyTiles = (myEntity.gridSizeX * myEntity.gridSizeZ);

        //Bioma del mapa
        currentBiomeMap = combatNode.PlanetBiome;

        //Lo primero, creo el tablero reservando memoria en los arrays y guardando las clases TileEntities
        CreateGrid();

        //Seteo los vecinos de cada tile
        SetTilesNeighbours();

        //Seteo los borders de los tiles
        SetTileBordersEffectAndFixWaterBorders();

        //Instanciar el fog si el mapa lo tiene        
        InstantiateBorderFog();

        //Instancio el fondo del mapa
        InstantiateFloor();

        //Creo objetivos para el nivel 
        CreateObjectives();

        //Creo cordillera de montañas
        if (currentBiomeMap != RepresentationPool.BiomeType.Lava && currentBiomeMap != RepresentationPool.BiomeType.Desert)
        {
            // Uses listWithPossibleObstaclesMountains from CreateGrid; on Lava and Desert maps the
            // single obstacles stay as placed.
            CreateMountainRange();
        }

        //Creo los enemigos y su decoración
        CreateEnemies();

        //Calculo los turnos del mapa
        CalculateMapTurns();

        //Creo destructibles
        SetDestroyableObstacle();
        // SetDestroyableObstacle must come first because it rolls
        // numberOfDestObsInThisLevelInstance, which this loop consumes. CalculateMapTurns just
        // above depends on the enemy number rolled in CreateEnemies.
        CreateDestObst();

        //Creo decoración de camino bonus (batallas)
        if (currentBiomeMap != RepresentationPool.BiomeType.Desert)
        {
            // Runs after the other placement steps, so its IsBasic checks and path search see the
            // map as they left it; it removes decoration from the tiles it draws over.
            CreateRiverHighway();
        }

        //Setear particulas y post procesado
        SetParticlesAndPostPro();
        // Checked only after the build. With a zero size every grid loop above ran zero times, so
        // this log is the only signal.
        if (myEntity.gridSizeX == 0 || myEntity.gridSizeZ == 0)
        {
            Debug.LogError("TILE MANAGER GRIZ SIZE IS 0");
        }
    }

    #region Particles and Post Processing

    //Instanciar cielo, particulas de fondo, etc.
    public void SetParticlesAndPostPro()
    {
        // Parented to the camera transform so the ambient particles follow the view; the biome
        // picks both the particle prefab and the post-processing profile.
        Instantiate(RepresentationPool.instance.GetAmbientParticles(currentBiomeMap), currentLevelReferences.currentCameraBehaviour.gameObject.transform);
        // Replaces the profile on the MasterUI volume, so the map built last decides the look.
        MasterUI.Instance.currentPostProcessVolume.profile = RepresentationPool.instance.GetPostPro(currentBiomeMap);
    }
    #endregion

    #region Create Map

    /// <summary>
    /// Walks every cell row by row, z outer and x inner. For each cell it builds a TileEntity and a
    /// generic tile object, stores both in the [x, z] arrays, and sorts the tile into the candidate
    /// lists that later steps draw from. The mountain list is cleared here; the other candidate
    /// lists are only appended to.
    /// </summary>
    public void CreateGrid()
    {
        myEntity.listWithPossibleObstaclesMountains.Clear();
        // Arrays are sized [width, depth] and indexed [x, z], the transpose of the layouts' [z,
        // x].
        myEntity.tileGridEntity2DArray = new TileEntity[myEntity.gridSizeX, myEntity.gridSizeZ];
        myEntity.tileGridBehaviour2DArray = new TileBehaviour[myEntity.gridSizeX, myEntity.gridSizeZ];
        myEntity.worldPoint = Vector3.zero;
        for (int z = 0; z < myEntity.gridSizeZ; z++)
        {
            for (int x = 0; x < myEntity.gridSizeX; x++)
            {
                string currTileStringFirstLayer = myEntity.currentLevelInfoToCreateFirstLayer[z, x];
                string currTileStringSecondLayer = myEntity.currentLevelInfoToCreateSecondLayer[z, x];
                //Pick Tile Type
                GameObject pref = RepresentationPool.instance.GetTileRepresentation(currTileStringSecondLayer, currentBiomeMap);
                //Set Tile Position
                if (currTileStringSecondLayer == "L")
                {
                    // For a visual "L" the entity is built from the visual string, and the tile
                    // sits 0.15 below the prefab's height. Every other cell builds from the logic
                    // string at the prefab's height.
                    myEntity.tileGridEntity2DArray[x, z] = myEntity.myTileEntityFactory.Build(currTileStringSecondLayer);
                    myEntity.worldPoint = new Vector3(x, pref.transform.position.y - 0.15f, z);
                }
                else
                {
                    myEntity.tileGridEntity2DArray[x, z] = myEntity.myTileEntityFactory.Build(currTileStringFirstLayer);
                    myEntity.worldPoint = new Vector3(x, pref.transform.position.y, z);
                }

                // Every cell, empty ones included, gets a generic tile under the manager, so the
                // arrays have no holes; the floor prefab is added below as a child.
                TileBehaviour _tile = Instantiate(RepresentationPool.instance.genericTilePrefab, myEntity.worldPoint, Quaternion.identity,transform).GetComponent<TileBehaviour>();
                _tile.Init(myEntity.tileGridEntity2DArray[x, z],currentLevelReferences);
                // Named like x3_z5 for the cell at x 3, z 5.
                _tile.name = "x"+x+"_z"+z;
                myEntity.tileGridBehaviour2DArray[x,z] = _tile;
                // These coordinates later index back into the layouts as [z, x] and feed
                // GetDistance and the border checks.
                _tile.myEntity.xCoordinate = x;
                _tile.myEntity.zCoordinate = z;

                // "N" and "R" cells get no floor and no contents. Only "N" lowers the non-empty
                // tile count, and both still pass through the spawn prefix checks below.
                if (currTileStringFirstLayer != "N" && currTileStringFirstLayer != "R")
                {
                    #region Suelo
                    GameObject newTileInMap = Instantiate(pref, _tile.transform);
                    _tile.myFloorSprite = newTileInMap;
                    #endregion
                    #region Obstaculo
                    // Prefix "O": an exact "O" is a plain obstacle whose look comes from the
                    // visual string, and it becomes a mountain range candidate. Over a visual "L"
                    // it keeps the floor's water border component instead. Other "O" strings
                    // except "OO" load a landmark, and "OO" keeps only its floor.
                    if (Utility.CustomStartsWith(currTileStringFirstLayer,"O"))
                    {
                        if (currTileStringFirstLayer == "O")
                        {
                            if (currTileStringSecondLayer != "L")
                            {
                                pref = RepresentationPool.instance.GetObstacleRepresentation(currTileStringSecondLayer,currentBiomeMap);
                                InitObjectsSpriteViewerObstacle(pref, _tile.gameObject);
                                myEntity.listWithPossibleObstaclesMountains.Add(_tile); 
                            }
                            else
                            {
                                // GetComponent yields null when the floor prefab has no
                                // TileWaterBorder, and the border pass tests this field against
                                // null on neighbours.
                                _tile.tileWaterBorders = newTileInMap.GetComponent<TileWaterBorder>();
                            }
                        }
                        else if (currTileStringFirstLayer != "OO")
                        {
                            pref = RepresentationPool.instance.GetLandmarkRepresentation(currTileStringFirstLayer);
                            InitObjectsSpriteViewerObstacle(pref, _tile.gameObject);
                        }
                    }
                    #endregion
                    #region Destroyable Obstacles
                    else if(currTileStringFirstLayer == "D")
                    {
                        // Only a candidate here; CreateDestObst later picks which of these get a
                        // destroyable.
                        myEntity.listWithPossibleDestroyableObstacles.Add(_tile);
                    }
                    #endregion
                    #region Elementos
                    else if (Utility.CustomStartsWith(currTileStringFirstLayer,"Fx")|| Utility.CustomStartsWith(currTileStringFirstLayer, "I"))
                    {
                        // InitObjectsSpriteViewer leaves the new object in tempOb, which the next
                        // line reads to attach an element entity built from the same logic string.
                        pref = RepresentationPool.instance.GetSpecialTileRepresentation(currTileStringFirstLayer);
                        InitObjectsSpriteViewer(pref, _tile.gameObject);
                        tempOb.GetComponent<TileElementBehaviour>().Init(myEntity.myElementInTileEntityFactory.Build(currTileStringFirstLayer), currentLevelReferences, _tile);
                    }                   
                    #endregion
                    #region Torreta Jugador
                    else if (Utility.CustomStartsWith(currTileStringFirstLayer, "T"))
                    {
                        // The turret is parented to the manager, not the tile, and Init places it
                        // by the tile's coordinates.
                        var newTurret = Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation(currTileStringFirstLayer),transform).GetComponent<EnemyBehaviour>();
                        newTurret.Init(new PlayerTurretEntity(), currentLevelReferences, _tile.myEntity.GetTileCoordinates());
                        myEntity.allPlayerTurretsCreated.Add(newTurret);
                    }
                    #endregion
                    #region Objectives
                    else if (Utility.CustomStartsWith(currTileStringFirstLayer, "X"))
                    {
                        // Objective candidates; CreateObjectives decides how many receive an
                        // objective.
                        myEntity.listWithPossibleObjectiveSpawns.Add(_tile);
                    }
                    #endregion
                    #region Decoracion general tiles
                    else if (Random.Range(0, 100) < RepresentationPool.instance.probabilityOfDecorationAppearance)
                    {
                        // Any logic string not matched above, "E" spawns included, gets decoration
                        // when Random.Range(0, 100), a value from 0 to 99, falls below
                        // probabilityOfDecorationAppearance. At 30, values 0 to 29 pass, a 30
                        // percent chance.
                        pref = RepresentationPool.instance.GetDecorationRepresentation(currTileStringSecondLayer,currentBiomeMap);
                        InitObjectsSpriteViewer(pref, _tile.gameObject);
                        _tile.myDecorationObject = tempOb;
                    }
                    #endregion
                }
                else if(currTileStringFirstLayer == "N")
                {
                    myEntity.totalTilesWithoutEmptyTiles--;
                }
                #region Enemy or Player Spawn Points
                // Spawn prefixes are checked for every cell, apart from the content chain above,
                // so an "E" cell may also carry decoration.
                if (Utility.CustomStartsWith(currTileStringFirstLayer, "E"))
                {
                    myEntity.listWithPossibleEnemiesSpawns.Add(_tile);
                }
                else if (Utility.CustomStartsWith(currTileStringFirstLayer, "S"))
                {
                    myEntity.listWithPossiblePlayersSpawns.Add(_tile);
                    // Player spawns are flagged at once; CheckEnemyPathToSpawns later tests routes
                    // to each of them.
                    _tile.SetTileStateFeedbackPlayerSpawn(true);
                }
                #endregion
            }
        }
    }

    /// <summary>
    /// Links each tile to its orthogonal neighbours in the order left, right, lower z, higher z,
    /// filling both the neighbours list that CalculatePath and CreateMountainRange walk and the
    /// four named fields. Empty cells are linked too; CalculatePath filters them out through
    /// IsEmpty. In a grid at least two wide and deep, a corner tile gets two links, an edge tile
    /// three and an inner tile four.
    /// </summary>
    private void SetTilesNeighbours()
    {
        //Recorro todos los tiles
        for (int z = 0; z < myEntity.gridSizeZ; z++) //Mapa vertical
        {
            for (int x = 0; x < myEntity.gridSizeX; x++) //Mapa horizontal
            {
                #region En bordes izquierdo y derecho
                if (x > 0)//Si doy a la izquierda
                {
                    // Each of these loops acts only on its first pass, chosenNeigbour == 1, so a
                    // tile gets just the adjacent cell on that side and the later passes change
                    // nothing.
                    for (int chosenNeigbour = 1; x - chosenNeigbour >= 0; chosenNeigbour++)
                    {
                        if (chosenNeigbour == 1)
                        {
                            //Relleno array vecinos
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.neighbours.Add(myEntity.tileGridBehaviour2DArray[x - 1, z]);
                            //Guardo vecino izquierda en la variable en concreto, por si acaso
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.tileNeighbourLeft = myEntity.tileGridBehaviour2DArray[x - 1, z];
                        }
                    }
                }
                if (x < myEntity.gridSizeX - 1) //Si doy a la derecha
                {
                    for (int chosenNeigbour = 1; chosenNeigbour < myEntity.gridSizeX - x; chosenNeigbour++)
                    {
                        if (chosenNeigbour == 1)
                        {
                            //Relleno array vecinos
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.neighbours.Add(myEntity.tileGridBehaviour2DArray[x + 1, z]);
                            //Guardo vecino derecha en la variable en concreto, por si acaso
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.tileNeighbourRight = myEntity.tileGridBehaviour2DArray[x + 1, z];
                        }
                    }
                }
                #endregion
                #region En bordes arriba y abajo
                // tileNeighbourDown is the cell at z - 1 and tileNeighbourUp the cell at z + 1;
                // the border, road and highway code uses these meanings.
                if (z > 0) //Si doy arriba
                {
                    for (int chosenNeigbour = 1; z - chosenNeigbour >= 0; chosenNeigbour++)
                    {
                        if (chosenNeigbour == 1)
                        {
                            //Relleno array vecinos
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.neighbours.Add(myEntity.tileGridBehaviour2DArray[x, z - 1]);
                            //Guardo vecino arriba en la variable en concreto, por si acaso
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.tileNeighbourDown = myEntity.tileGridBehaviour2DArray[x, z - 1];
                        }
                    }
                }
                if (z < myEntity.gridSizeZ - 1) //Si doy eabajo
                {
                    for (int chosenNeigbour = 1; chosenNeigbour < myEntity.gridSizeZ - z; chosenNeigbour++)
                    {
                        if (chosenNeigbour == 1)
                        {
                            //Relleno array vecinos
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.neighbours.Add(myEntity.tileGridBehaviour2DArray[x, z + 1]);
                            //Guardo vecino abajo en la variable en concreto, por si acaso
                            myEntity.tileGridBehaviour2DArray[x, z].myEntity.tileNeighbourUp = myEntity.tileGridBehaviour2DArray[x, z + 1];
                        }
                    }
                }
                #endregion                
            }
        }
    }

    /// <summary>
    /// Needs the neighbour links. For visual "L" tiles, it hides each water border side that faces
    /// another tile with water borders, so adjacent pieces join. Then, for every non-"N" tile, it
    /// marks each side that faces the grid edge or an "N" cell as a map border and hides that
    /// side's water border.
    /// </summary>
    private void SetTileBordersEffectAndFixWaterBorders()
    {
        for (int z = 0; z < myEntity.gridSizeZ; z++) //Mapa vertical
        {
            for (int x = 0; x < myEntity.gridSizeX; x++) //Mapa horizontal
            {
                string tileStringToCompare = myEntity.currentLevelInfoToCreateSecondLayer[z,x];
                TileBehaviour _currTile = myEntity.tileGridBehaviour2DArray[x, z];
                #region FixWaterTileBorders
                if (tileStringToCompare == "L")
                {
                    // A neighbour with tileWaterBorders hides this side; the null-conditional
                    // covers the absent neighbour at the grid edge.
                    if (_currTile.myEntity.tileNeighbourUp?.tileWaterBorders != null)
                    {
                        _currTile.tileWaterBorders.borderUp.SetActive(false);
                    }

                    if (_currTile.myEntity.tileNeighbourDown?.tileWaterBorders != null)
                    {
                        _currTile.tileWaterBorders.borderDown.SetActive(false);
                    }

                    if (_currTile.myEntity.tileNeighbourRight?.tileWaterBorders != null)
                    {
                        _currTile.tileWaterBorders.borderRight.SetActive(false);
                    }

                    if (_currTile.myEntity.tileNeighbourLeft?.tileWaterBorders != null)
                    {
                        _currTile.tileWaterBorders.borderLeft.SetActive(false);
                    }
                }
                #endregion
                #region BorderTiles
                // The four checks below share this condition. A side counts as an outer edge when
                // its neighbour link is null or the neighbour's logic string is "N"; for example,
                // a tile at z = 0 has no tileNeighbourDown and gets a Down border.
                if (myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.zCoordinate, _currTile.myEntity.xCoordinate] != "N")
                {
                    if (_currTile.myEntity.tileNeighbourUp == null || myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.tileNeighbourUp.myEntity.zCoordinate, _currTile.myEntity.tileNeighbourUp.myEntity.xCoordinate] == "N")
                    {
                        _currTile.SetBorderMap(MapBorders.Up, tileStringToCompare);
                        _currTile.tileWaterBorders?.borderUp.SetActive(false);
                    }
                }

                if (myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.zCoordinate, _currTile.myEntity.xCoordinate] != "N")
                {
                    if (_currTile.myEntity.tileNeighbourRight == null || myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.tileNeighbourRight.myEntity.zCoordinate, _currTile.myEntity.tileNeighbourRight.myEntity.xCoordinate] == "N")
                    {
                        _currTile.SetBorderMap(MapBorders.Right, tileStringToCompare);
                        _currTile.tileWaterBorders?.borderRight.SetActive(false);
                    }
                }

                if (myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.zCoordinate, _currTile.myEntity.xCoordinate] != "N")
                {
                    if (_currTile.myEntity.tileNeighbourDown == null || myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.tileNeighbourDown.myEntity.zCoordinate, _currTile.myEntity.tileNeighbourDown.myEntity.xCoordinate] == "N")
                    {
                        _currTile.SetBorderMap(MapBorders.Down, tileStringToCompare);
                        _currTile.tileWaterBorders?.borderDown.SetActive(false);
                    }
                }
                if (myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.zCoordinate, _currTile.myEntity.xCoordinate] != "N")
                {
                    if (_currTile.myEntity.tileNeighbourLeft == null || myEntity.currentLevelInfoToCreateFirstLayer[_currTile.myEntity.tileNeighbourLeft.myEntity.zCoordinate, _currTile.myEntity.tileNeighbourLeft.myEntity.xCoordinate] == "N")
                    {
                        _currTile.SetBorderMap(MapBorders.Left, tileStringToCompare);
                        _currTile.tileWaterBorders?.borderLeft.SetActive(false);
                    }
                }
                #endregion
            }
        }       
    }
    

    /// <summary>
    /// Places four copies of the biome's fog particle system around the map edge and stretches each
    /// emitter box along its edge. The size comes from specificMapBorders when either of its
    /// components is non-zero; otherwise it comes from the grid.
    /// </summary>
    private void InstantiateBorderFog()
    {
        GameObject fogToInstantiate = RepresentationPool.instance.GetFogBiome(currentBiomeMap);
        
        int gSizeX, gSizeZ;
        if(myEntity.currentLevelInfoToCreate.specificMapBorders.x== 0 && myEntity.currentLevelInfoToCreate.specificMapBorders.y == 0)
        {
            gSizeX= myEntity.gridSizeX;
            gSizeZ= myEntity.gridSizeZ;
        }
        else
        {
            gSizeX= myEntity.currentLevelInfoToCreate.specificMapBorders.x;
            gSizeZ= myEntity.currentLevelInfoToCreate.specificMapBorders.y;
        }        
        // Turns the sizes into last indices, so a grid 10 wide gives 9.
        gSizeX -= 1;
        gSizeZ -= 1;

        // Corner anchors for the four emitters, built from the last indices; the rotations below
        // turn each emitter's local z along its edge.
        Vector3 posUp = Vector3.zero;
        Vector3 posDown = new Vector3(0, 0, gSizeX);
        Vector3 posRight = new Vector3(gSizeZ, 0, gSizeX);
        Vector3 posLeft = new Vector3(gSizeZ, 0, 0);
        // A height offset takes precedence and moves the anchors along world z: two of them to the
        // offset's x, the other two to gSizeZ minus its y. Only when both height components are
        // zero is the side offset applied the same way along world x.
        if (myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.x != 0 || myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.y != 0)
        {
            posUp = new Vector3(posUp.x, posUp.y, myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.x);
            posLeft = new Vector3(posLeft.x, posLeft.y, myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.x);
            posDown = new Vector3(posDown.x, posDown.y, gSizeZ - myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.y);
            posRight = new Vector3(posRight.x, posRight.y, gSizeZ - myEntity.currentLevelInfoToCreate.heightOffsetFogStartingPoint.y);
        }
        else if(myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.x != 0 || myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.y != 0)
        {
            posUp = new Vector3(myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.x, posUp.y, posUp.z);
            posDown = new Vector3(myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.x, posDown.y, posDown.z);
            posRight = new Vector3(gSizeX - myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.y, posRight.y, posRight.z);
            posLeft = new Vector3(gSizeX - myEntity.currentLevelInfoToCreate.sideOffsetFogStartingPoint.y, posLeft.y, posLeft.z);
        }

        GameObject up = Instantiate(fogToInstantiate, posUp, Quaternion.identity, transform);
        up.name = "FogUp";
        // ShapeModule writes through to its particle system, so setting fields on this local copy
        // takes effect without reassigning it.
        ParticleSystem.ShapeModule psshape = up.GetComponent<ParticleSystem>().shape;
        // The box length is the edge size plus the box width plus 2, and its centre shifts so the
        // box spans local z from -(width + 1) to size + 1. For example, size 9 and width 2 give
        // length 13 and centre 3.5, covering -3 to 10.
        psshape.scale = new Vector3(psshape.scale.x, psshape.scale.y, gSizeX + psshape.scale.x + 2);
        psshape.position = new Vector3(psshape.position.x, psshape.position.y, (psshape.scale.z / 2) - psshape.scale.x - 1);

        GameObject down = Instantiate(fogToInstantiate, posRight, Quaternion.Euler(0, 180, 0), transform);
        down.name = "FogDown";
        psshape = down.GetComponent<ParticleSystem>().shape;
        psshape.scale = new Vector3(psshape.scale.x, psshape.scale.y, gSizeX + psshape.scale.x + 2);
        psshape.position = new Vector3(psshape.position.x, psshape.position.y, (psshape.scale.z / 2) - psshape.scale.x - 1);

        // The Right and Left copies, turned 90 and 270 degrees, are stretched by the z size, while
        // the first two copies use the x size.
        GameObject right = Instantiate(fogToInstantiate, posDown, Quaternion.Euler(0, 90, 0), transform);
        right.name = "FogRight";
        psshape = right.GetComponent<ParticleSystem>().shape;
        psshape.scale = new Vector3(psshape.scale.x, psshape.scale.y, gSizeZ + psshape.scale.x + 2);
        psshape.position = new Vector3(psshape.position.x, psshape.position.y, (psshape.scale.z / 2) - psshape.scale.x - 1);

        GameObject left = Instantiate(fogToInstantiate, posLeft, Quaternion.Euler(0, 270, 0), transform);
        left.name = "FogLeft";
        psshape = left.GetComponent<ParticleSystem>().shape;
        psshape.scale = new Vector3(psshape.scale.x, psshape.scale.y, gSizeZ + psshape.scale.x + 2);
        psshape.position = new Vector3(psshape.position.x, psshape.position.y, (psshape.scale.z / 2) - psshape.scale.x - 1);
    }

    private void InstantiateFloor()
    {
        // Integer division puts the centre at the lower middle cell, so an 11 by 8 grid gives (5,
        // 0, 4).
        Vector3 worldPointCenterMap = new Vector3(myEntity.gridSizeX / 2, 0, myEntity.gridSizeZ / 2);
        // Keeps the prefab's own rotation and parents the plane to the manager.
        Instantiate(RepresentationPool.instance.GetPlaneFloorBackgroundBiome(currentBiomeMap),worldPointCenterMap,RepresentationPool.instance.GetPlaneFloorBackgroundBiome(currentBiomeMap).transform.rotation,transform);
    }
    #endregion

    #region Create Landmark
    /// <summary>
    /// For each tile in listWithLandmarkTilesPointOfSpawn whose logic string matches any
    /// landmarkTypesParameters entry, it instantiates the "Ostadium" landmark representation under
    /// that tile and drops the tile from the list; tiles that match nothing stay.
    /// </summary>
    public void CreateLandmark()
    {
        for (int i = 0; i < myEntity.listWithLandmarkTilesPointOfSpawn.Count; i++)
        {
            TileBehaviour _tile = myEntity.listWithLandmarkTilesPointOfSpawn[i];
            for (int j = 0; j < myEntity.currentLevelInfoToCreate.landmarkTypesParameters.Count; j++)
            {
                if (myEntity.currentLevelInfoToCreate.landmarkTypesParameters[j].landMarkString == myEntity.currentLevelInfoToCreateFirstLayer[_tile.myEntity.zCoordinate, _tile.myEntity.xCoordinate])
                {
                    GameObject pref = RepresentationPool.instance.GetLandmarkRepresentation("Ostadium");
                    Instantiate(pref, _tile.transform);
                    myEntity.listWithLandmarkTilesPointOfSpawn.Remove(_tile);
                    // Removing shifts the following tile into index i, so stepping back keeps it
                    // from being skipped, and the break ends the search for the removed tile.
                    i--;
                    break;
                }
            }
        }
    }
    #endregion

    #region Create Enemies and Enemy Decoration
    /// <summary>
    /// Rolls how many enemies this map gets, places boss enemies first on boss nodes, then draws
    /// random spawn tiles. A tile whose logic string names a specific enemy spawns that enemy,
    /// while a generic "E" tile picks from the weighted pool. Each spawned enemy is checked for a
    /// route to a player spawn, and used tiles leave listWithPossibleEnemiesSpawns.
    /// </summary>
    public void CreateEnemies()
    {
        //Saco el numero max y min de enemigos que puede haber en el nivel que tenga en mi parrilla el LevelCreator
        maxEnemyNumber = myEntity.currentLevelInfoToCreate.maxEnemiesInLevel;
        if(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_more_enemies"))
        {
            // Integer math raises the cap by a percentage: a cap of 10 with an effect of 25 gives
            // 10 + 250 / 100 = 12.
            maxEnemyNumber += maxEnemyNumber * TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.
                GetPermanentUpgradeQuantitativeEffect("ngp_modifier_more_enemies") / 100;
        }
        // The minimum is a truncated percentage of the cap, so 12 at 50 percent gives 6.
        minEnemyNumber = maxEnemyNumber * currentLevelReferences.currSettingsAct.minPercentajeEnemiesInLevel / 100;

        //Con unos limites de arriba calculo un numero apto entre el maximo y minimo y establzco cuantos enemigos creare en este mapa
        myEntity.numberOfEnemiesInThisLevelInstance = Random.Range(minEnemyNumber, maxEnemyNumber+1);

        // The roll above uses max + 1 because the integer Random.Range excludes its upper bound,
        // so 6 to 12 are all possible. The result is then limited to the spawn tile count, so a
        // roll of 9 with 6 spawn tiles draws at most 6.
        int enemiesToCreate;
        //Si el numero de enemigos a spwnear en el mapa es menor que el numero de tiles donde pueden spawnear
        if (myEntity.numberOfEnemiesInThisLevelInstance < myEntity.listWithPossibleEnemiesSpawns.Count)
        {
            //Enemigos a spwanear es el numero de enemigos a crear en el nivel
            enemiesToCreate = myEntity.numberOfEnemiesInThisLevelInstance;
        }
        else
        {
            //En caso contrario si el array de tiles es menor o igual, me guardo el numero de elementos de la lista
            enemiesToCreate = myEntity.listWithPossibleEnemiesSpawns.Count;
        }
        //NUEVO SISTEMA ELECCION ENEMIGO a crear
        float currentProbabilityOfSpawnListEnemies = 0;

        //Con este bucle calculo cual seria la probabilidad real de listar los enemigos disponibles en el nivel.
        //La probabilidad de aparicion total debe de ser de 100, asi que escalo cada probabilidad por igual para que la suma de todas ellas sume 100
        for (int i = 0; i < currentLevelInfoEnemiesConfiguration.Count; i++)
        {
            // Sums the raw weights; weights 2, 1 and 1 total 4.
            currentProbabilityOfSpawnListEnemies += currentLevelInfoEnemiesConfiguration[i].spawnProbability;
        }

        for (int i = 0; i < currentLevelInfoEnemiesConfiguration.Count; i++)
        {
            // Scales each weight to a share of 100, so 2, 1 and 1 become 50, 25 and 25; the new
            // values stay on the config objects. A total of zero makes every value NaN.
            currentLevelInfoEnemiesConfiguration[i].spawnProbability = currentLevelInfoEnemiesConfiguration[i].spawnProbability * 100 / currentProbabilityOfSpawnListEnemies; 
        }

        //Ordeno el array de enemigos disponibles en el nivel de mayor a menor en probabilidad para poder elegir aleatoriamente cual aparece
        currentLevelInfoEnemiesConfiguration.Sort((x, y) => y.spawnProbability.CompareTo(x.spawnProbability));
        
        // Marks that the first EBO2HOT or EBO2COLD boss has been placed.
        bool bossHealer = false;
        // On boss nodes, spawn tiles holding one of the four boss codes get their boss before any
        // random draw. Each placement lowers enemiesToCreate and removes the tile.
        if (myEntity.currentRunNodeTypeEntity.isBossNode)//Si es jefe
        {
            for (int i = 0; i < myEntity.listWithPossibleEnemiesSpawns.Count; i++)//Recorro la lista de todos los enemigos spwan posibles
            {
                TileBehaviour tileBeingChecked = myEntity.listWithPossibleEnemiesSpawns[i];
                //Pillo la string del tile donde esta el enemigo
                string currEnemyString = myEntity.currentLevelInfoToCreateFirstLayer[tileBeingChecked.myEntity.zCoordinate, tileBeingChecked.myEntity.xCoordinate];
                for (int j = 0; j < allCurrentActEnemiesConfig.Count; j++)//Recorro todos los posibles enemigos en el acto
                {
                    //Si la string del tile es igual al enemigo que he obtenido al principio,
                    if (allCurrentActEnemiesConfig[j].designedEnemyString == currEnemyString)
                    {
                        if (currEnemyString == "EBO1" || currEnemyString == "EBO2HOT" || currEnemyString == "EBO2COLD" || currEnemyString == "EBO3")
                        {
                            GameObject pref;
                            Vector2Int _forTilesInBehaviour = new Vector2Int(tileBeingChecked.myEntity.xCoordinate, tileBeingChecked.myEntity.zCoordinate);
                            pref = Instantiate(RepresentationPool.instance.GetEnemyRepresentation(allCurrentActEnemiesConfig[j].enemyPref.iD), transform);
                            pref.GetComponent<EnemyBehaviour>().Init(EnemyEntity.NewInstance(allCurrentActEnemiesConfig[j].enemyPref.iD),currentLevelReferences, _forTilesInBehaviour);
                            myEntity.allEnemiesCreated.Add(pref.GetComponent<EnemyBehaviour>());
                            CheckEnemyPathToSpawns(pref.GetComponent<EnemyBehaviour>());
                            enemiesToCreate--;
                            myEntity.listWithPossibleEnemiesSpawns.RemoveAt(i);
                            i--;//Ya que borro un elemento de la lista, he de volver a comprobar el tile actual a ver si hay mas de un enemigo inicial.
                            // For the first EBO2HOT or EBO2COLD the inner loop is not left, so the
                            // remaining act configs keep being compared with the same string;
                            // every other boss placement leaves the inner loop at once.
                            if((currEnemyString == "EBO2HOT" || currEnemyString == "EBO2COLD") && !bossHealer)
                            {
                                bossHealer = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }                    
                }
            }
        }

        //Aqui comparo los tiles posibles donde spawnear los enemigos con lo elegido.
        for (int i = 0; i < enemiesToCreate; i++)
        {
            //Cojo un index random de los tiles donde puedo spawnear los enemigos.
            TileBehaviour tileBeingChecked = myEntity.listWithPossibleEnemiesSpawns[Random.Range(0, myEntity.listWithPossibleEnemiesSpawns.Count)];

            //Pillo la string del tile donde esta el enemigo
            string currEnemyString = myEntity.currentLevelInfoToCreateFirstLayer[tileBeingChecked.myEntity.zCoordinate, tileBeingChecked.myEntity.xCoordinate];

            //He de comprobar que el enemigo no sea el que es generico de decoracion que ha de ser sustituido por otro
            if (currEnemyString != "E")
            {
                // A specific enemy string spawns the first act config with the same
                // designedEnemyString. If none matches, nothing spawns, but the tile is still
                // removed below.
                for (int j = 0; j < allCurrentActEnemiesConfig.Count; j++)//Recorro todos los posibles enemigos en el acto
                {
                    //Si la string del tile es igual al enemigo que he obtenido al principio,
                    if (allCurrentActEnemiesConfig[j].designedEnemyString == currEnemyString)
                    {
                        GameObject pref;
                        Vector2Int _forTilesInBehaviour = new Vector2Int(tileBeingChecked.myEntity.xCoordinate, tileBeingChecked.myEntity.zCoordinate);
                        pref = Instantiate(RepresentationPool.instance.GetEnemyRepresentation(allCurrentActEnemiesConfig[j].enemyPref.iD), transform);
                        pref.GetComponent<EnemyBehaviour>().Init(EnemyEntity.NewInstance(allCurrentActEnemiesConfig[j].enemyPref.iD), currentLevelReferences, _forTilesInBehaviour);
                        myEntity.allEnemiesCreated.Add(pref.GetComponent<EnemyBehaviour>());
                        // Runs right after each placement, so obstacles may already be cleared
                        // when the next enemy is checked.
                        CheckEnemyPathToSpawns(pref.GetComponent<EnemyBehaviour>());
                        break;
                    }
                }
                //Aqui me aseguro de NO generar dos veces un enemigo en el mismo tile, quitando de la lista de los posibles spawns el tile del enemigo.
                myEntity.listWithPossibleEnemiesSpawns.Remove(tileBeingChecked);
            }
            else
            {
                //Y compruebo que el numero de enemigos creados no se termine pasando del numero maximo permitido.
                if (myEntity.allEnemiesCreated.Count < myEntity.numberOfEnemiesInThisLevelInstance)
                {
                    //Calculo un numero aleatorio para elegir el enemigo segun su probabilidad
                    int randomPerc = Random.Range(1, 100);
                    // This runs only while fewer enemies exist than the rolled number, fixed and
                    // boss enemies included; once that number is reached, generic tiles stay in
                    // the list and the iteration places nothing. The pick walks the sorted pool:
                    // randomPerc is 1 to 99, and the threshold starts at 100 and drops by each
                    // weight. With 50, 25 and 25, values 50 to 99 pick the first entry, 25 to 49
                    // the second and 1 to 24 the third.
                    float percToSubstract = 100;
                    //Recorro todos los enemigos posibles en el mapa
                    for (int k = 0; k < currentLevelInfoEnemiesConfiguration.Count; k++)
                    {
                        percToSubstract -= currentLevelInfoEnemiesConfiguration[k].spawnProbability;
                        //De ahi voy restando la probablilidad que tiene cada enemigo a la probabilidad total para quedarme con un rango de probabilidad de aparición de cada enemigo
                        //Y si numero aleatorio generado está entre ese rango...
                        if (randomPerc >= percToSubstract)
                        {
                            //Genera enemigo
                            currEnemyString = currentLevelInfoEnemiesConfiguration[k].designedEnemyString;
                            GameObject pref;
                            Vector2Int _forTilesInBehaviour = new Vector2Int(tileBeingChecked.myEntity.xCoordinate, tileBeingChecked.myEntity.zCoordinate);
                            pref = Instantiate(RepresentationPool.instance.GetEnemyRepresentation(currentLevelInfoEnemiesConfiguration[k].enemyPref.iD), transform);
                            pref.GetComponent<EnemyBehaviour>().Init(EnemyEntity.NewInstance(currentLevelInfoEnemiesConfiguration[k].enemyPref.iD), currentLevelReferences, _forTilesInBehaviour);
                            myEntity.allEnemiesCreated.Add(pref.GetComponent<EnemyBehaviour>());
                            CheckEnemyPathToSpawns(pref.GetComponent<EnemyBehaviour>());
                            break;
                        }
                    }
                    //Elimino de la lista el tile donde ha spawneado el spawnpoint de enemigos
                    myEntity.listWithPossibleEnemiesSpawns.Remove(tileBeingChecked);
                }
            }
        }      
    }

    /// <summary>
    //Compruebo que un enemigo tenga algun posible camino hasta algun punto de spawn de jugador,
    //y si no lo tiene, quito los obstaculos del camino que los ignora
    /// </summary>
    /// <param name="_enemyChecking"></param>
    private void CheckEnemyPathToSpawns(EnemyBehaviour _enemyChecking)
    {
        // The first tutorial combat skips this. A spawn with a normal path is cleared and the next
        // spawn tried. If a spawn has none but one exists when obstacles are ignored, every
        // obstacle on that route is cleared and the method returns, so at most one route is carved
        // per enemy; if even that search fails, checking stops.
        if (myEntity.currentLevelInfoToCreate is TutorialCombat1) return;

        for (int j = 0; j < myEntity.listWithPossiblePlayersSpawns.Count; j++)
        {
            tilePathChecking = CalculatePath(_enemyChecking.MyCharacterEntity.currentCharacterInfo.currentTile, myEntity.listWithPossiblePlayersSpawns[j],false,false,false);
            if (tilePathChecking == null)
            {
                // The obstacle-ignoring search runs twice here, once as the test and once for the
                // path copied below.
                if (CalculatePath(_enemyChecking.MyCharacterEntity.currentCharacterInfo.currentTile, myEntity.listWithPossiblePlayersSpawns[j],false,false,true) == null)
                {
                    break;
                }
                //Si no es null, quiere decir que hay un camino,
                tilePathChecking = new List<TileBehaviour>(CalculatePath(_enemyChecking.MyCharacterEntity.currentCharacterInfo.currentTile, myEntity.listWithPossiblePlayersSpawns[j],false,false,true));
                for (int i = 0; i < tilePathChecking.Count; i++)
                {
                    string currPathTileTag = myEntity.currentLevelInfoToCreateSecondLayer[tilePathChecking[i].myEntity.zCoordinate, tilePathChecking[i].myEntity.xCoordinate];
                    if (tilePathChecking[i].myEntity.IsObstacle)
                    {
                        // The path holds every tile after the enemy's own up to the spawn. Each
                        // obstacle tile becomes walkable and loses its obstacle object; under a
                        // visual "L" its floor is also replaced by the "B" floor, and the tile's
                        // height is reset from that prefab.
                        tilePathChecking[i].myEntity.SetNavigationState(TileMovementState.Basic);
                        tilePathChecking[i].RemoveObstacle();
                        if(currPathTileTag == "L")
                        {
                            tilePathChecking[i].RemoveFloorSprite();
                            GameObject pref = RepresentationPool.instance.GetTileRepresentation("B", currentBiomeMap);
                            Instantiate(pref, tilePathChecking[i].transform);
                            tilePathChecking[i].transform.position = new Vector3(tilePathChecking[i].myEntity.xCoordinate, pref.transform.position.y, tilePathChecking[i].myEntity.zCoordinate);
                        }
                    }                    
                }
                tilePathChecking.Clear();
                return;
            }
            tilePathChecking.Clear();
        }
    }
    #endregion

    #region Get Turns in level
    //Defino los turnos del mapa
    private void CalculateMapTurns()
    {
        // Turns = enemies × turnsPerEnemy + non-empty tiles × turnsPerTile, using the rolled enemy
        // number rather than the count actually created. For example, 8 × 1.5 + 80 × 0.1 = 20.
        float numberMyCreatedEnemies = myEntity.numberOfEnemiesInThisLevelInstance * currentLevelReferences.currSettingsAct.turnsPerEnemy;
        float extraTurnsSpentByTiles = myEntity.totalTilesWithoutEmptyTiles * currentLevelReferences.currSettingsAct.turnsPerTile;
        float totalNumberOfTurns = (numberMyCreatedEnemies + extraTurnsSpentByTiles);

        // Defend maps are clamped to 3 to 6 turns before the boss bonus, so a boss Defend map can
        // reach 11.
        if(myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
        {
            if(totalNumberOfTurns > 6)
            {
                totalNumberOfTurns = 6;
            }
            if(totalNumberOfTurns < 3)
            {
                totalNumberOfTurns = 3;
            }
        }

        if (myEntity.currentRunNodeTypeEntity.isBossNode)//BOSS
        {
            totalNumberOfTurns = totalNumberOfTurns + 5;
        }
        // Floors the fractional total, so 20.9 becomes 20.
        myEntity.numberOfTurns = (Mathf.FloorToInt(totalNumberOfTurns));
    }
    
    #endregion

    #region Create Objectives

    /// <summary>
    /// Picks distinct random objective candidates, instantiates the prefab for the level's
    /// objective type on each, and initialises its element entity and sprite viewers.
    /// </summary>
    private void CreateObjectives()
    {
        GameObject objectiveDestroyable = null;
        TileBehaviour tileWithObjective;

        //Recojo lo máximo que se pueden generar y con ello calculo los números de uno entre min y max
        int randomNumberTilesToSpawnObjectives = myEntity.listWithPossibleObjectiveSpawns.Count;


        // Flee keeps every candidate. Other types roll from a truncated percentage of the
        // candidates up to one fewer than their count, since the integer upper bound is exclusive;
        // 5 candidates at 40 percent roll 2 to 4. When the lower bound equals the count,
        // Random.Range returns that value.
        if (myEntity.currentLevelInfoToCreate.myObjective != RunNodeTypeCombat.ObjectiveType.Flee)
        {
            randomNumberTilesToSpawnObjectives = Random.Range(((currentLevelReferences.currSettingsAct.minPercentajeObjectivesInLevel * randomNumberTilesToSpawnObjectives) / 100), myEntity.listWithPossibleObjectiveSpawns.Count);
            // For non-Flee types other than the default value and DestroyBoss, a roll of zero is
            // raised to one.
            if (myEntity.currentLevelInfoToCreate.myObjective != default(RunNodeTypeCombat.ObjectiveType) && myEntity.currentLevelInfoToCreate.myObjective != RunNodeTypeCombat.ObjectiveType.DestroyBoss)
            {
                if(randomNumberTilesToSpawnObjectives == 0)
                {
                    randomNumberTilesToSpawnObjectives = 1;
                }
            }
        }

        //recorremos y elejimos el objetivo

        List<TileBehaviour> cloneObjetivos = new List<TileBehaviour>(myEntity.listWithPossibleObjectiveSpawns);
        // Works on a copy so listWithPossibleObjectiveSpawns keeps every candidate; each chosen
        // tile is removed from the copy, so no tile gets two objectives.
        for (int i = 0; i < randomNumberTilesToSpawnObjectives; i++)
        {
            tileWithObjective = cloneObjetivos[Random.Range(0, cloneObjetivos.Count)];
            // Only DestroyObjective, Defend and Flee instantiate anything; for other types
            // objectiveDestroyable stays null and the viewer setup is skipped.
            if (myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
            {
                objectiveDestroyable = Instantiate(RepresentationPool.instance.GetObjectiveTileRepresentation(RunNodeTypeCombat.ObjectiveType.DestroyObjective), tileWithObjective.transform);
                objectiveDestroyable.GetComponent<TileElementBehaviour>().Init(myEntity.myElementInTileEntityFactory.Build(RunNodeTypeCombat.ObjectiveType.DestroyObjective.ToString()), currentLevelReferences, tileWithObjective);
            }
            else if (myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            {
                objectiveDestroyable = Instantiate(RepresentationPool.instance.GetObjectiveTileRepresentation(RunNodeTypeCombat.ObjectiveType.Defend), tileWithObjective.transform);
                objectiveDestroyable.GetComponent<TileElementBehaviour>().Init(myEntity.myElementInTileEntityFactory.Build(RunNodeTypeCombat.ObjectiveType.Defend.ToString()), currentLevelReferences, tileWithObjective);
            }
            else if (myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Flee)
            {
                objectiveDestroyable = Instantiate(RepresentationPool.instance.GetObjectiveTileRepresentation(RunNodeTypeCombat.ObjectiveType.Flee), tileWithObjective.transform);
                objectiveDestroyable.GetComponent<TileElementBehaviour>().Init(myEntity.myElementInTileEntityFactory.Build(RunNodeTypeCombat.ObjectiveType.Flee.ToString()), currentLevelReferences, tileWithObjective);
            }

            if (objectiveDestroyable != null)
            {
                // A viewer on the root is initialised alone; otherwise every viewer found among
                // the children is.
                if (objectiveDestroyable.GetComponent<ObstacleSpritesViewer>())
                {
                    objectiveDestroyable.GetComponent<ObstacleSpritesViewer>().Init(currentLevelReferences.currentCameraBehaviour);
                }
                else
                {
                    List<ObstacleSpritesViewer> otherViewers = new List<ObstacleSpritesViewer>(objectiveDestroyable.GetComponentsInChildren<ObstacleSpritesViewer>());
                    if (otherViewers.Count > 0)
                    {
                        for (int j = 0; j < otherViewers.Count; j++)
                        {
                            otherViewers[j].Init(currentLevelReferences.currentCameraBehaviour);
                        }
                    }
                }
            }

            cloneObjetivos.Remove(tileWithObjective);
        }
    }
    #endregion

    #region Create Destroyable Obstacle
    /// <summary>
    /// Rolls how many destroyables to attempt. The maximum is the smaller of the candidate count
    /// and maxDestObs, and the minimum is the smaller of minDestObs and the candidate count.
    /// </summary>
    public void SetDestroyableObstacle()
    {
        #region Que cantidad maxima puedo tener de obstaculos destruibles.
        if (myEntity.listWithPossibleDestroyableObstacles.Count < myEntity.currentLevelInfoToCreate.destroyableObstaclesParameters.maxDestObs)
        {
            //El maximo de destruibles es igual al numero de tiles disponibles que tenga el mapa para generar los destruibles.
            myEntity.maxDestObstaclesNumber = myEntity.listWithPossibleDestroyableObstacles.Count;
        }
        else
        {
            //En caso contrario, el maximo será su valor en el script del mapa actual.
            myEntity.maxDestObstaclesNumber = myEntity.currentLevelInfoToCreate.destroyableObstaclesParameters.maxDestObs;
        }
        #endregion


        #region Que cantidad minima puedo tener de obstaculos destruibles.
        // For example, 10 candidates, maxDestObs 6 and minDestObs 2 give a roll of 2 to 5, because
        // the integer upper bound is exclusive; when both bounds are equal, the roll is that
        // value.
        if (myEntity.currentLevelInfoToCreate.minDestObs < myEntity.listWithPossibleDestroyableObstacles.Count)
        {
            //Recojo el valor del minimo de objetos que puede haber en cada mapa en el Level Creator.
            myEntity.minDestObstaclesNumber = myEntity.currentLevelInfoToCreate.minDestObs;
        }
        else
        {
            //En caso contrario estableceré el numero de tiles donde puede spawnear como el mimino de obstaculos
            myEntity.minDestObstaclesNumber = myEntity.listWithPossibleDestroyableObstacles.Count;
        }
        #endregion

        //Y me guardo un numro de destruibles que ha de estar entre el max y el min de destruibles antes calculado
        myEntity.numberOfDestObsInThisLevelInstance = Random.Range(myEntity.minDestObstaclesNumber, myEntity.maxDestObstaclesNumber);
    }

    /// <summary>
    /// First draws numberOfDestObsInThisLevelInstance random candidates and keeps each one with
    /// spawnProbability percent chance, removing every drawn candidate either way, so 5 draws at 60
    /// keep about 3. Then, for each kept tile, it picks a size key, instantiates the destroyable,
    /// initialises its element and viewers, and adds street pieces that link it to kept urban
    /// neighbours.
    /// </summary>
    public void CreateDestObst()
    {
        int probability = myEntity.currentLevelInfoToCreate.destroyableObstaclesParameters.spawnProbability;

        //Elijo al azar de la lista de posibles tiles los que tendrán destruible, segun la probabilidad de aparicion
        for (int i = 0; i < myEntity.numberOfDestObsInThisLevelInstance; i++)
        {
            if (myEntity.listWithPossibleDestroyableObstacles.Count <= 0)
            {
                break;
            }
            int cloneRandomDestOb = Random.Range(0, myEntity.listWithPossibleDestroyableObstacles.Count);
            // Random.Range(0, 100) yields 0 to 99, so a probability of 60 keeps values 0 to 59.
            if (Random.Range(0, 100) < probability)
            {
                allTilesWithDestroyableObstacle.Add(myEntity.listWithPossibleDestroyableObstacles[cloneRandomDestOb]);
            }
            myEntity.listWithPossibleDestroyableObstacles.RemoveAt(cloneRandomDestOb);
        }

        //Me recorro la lista de tiles donde se generará, si lo tiene, una decoración destruible
        for (int i = 0; i < allTilesWithDestroyableObstacle.Count; i++)
        {
            //1-Creo el elemento destruible y lo spawneo en el tile

            GameObject pref;
            TileBehaviour currTile = allTilesWithDestroyableObstacle[i];
            string size;
            // A visual "U" tile picks its size from how many of the eight surrounding cells are
            // also kept "U" tiles. All kept tiles are known by now, so the count reflects the
            // final layout. Any other visual string is used directly as the size key.
            if (myEntity.currentLevelInfoToCreateSecondLayer[currTile.myEntity.zCoordinate, currTile.myEntity.xCoordinate] == "U")
            {
                // With all eight, rolls 0 to 14 out of 0 to 100 give "U2" and the rest "U3". With
                // six or seven, 0 to 14 give "U3" and the rest "U2". Fewer than six give "U1".
                int probabilityU2 = 15;
                int probabilityU3 = 15;

                int neighbours = 0;

                int probability2 = Random.Range(0, 101);

                CheckAllEightTilesAdyacentIfUrban(currTile,ref neighbours);
                if (neighbours >= 8)
                {
                    if (probability2 < probabilityU2)
                    {
                        size = "U2";
                    }
                    else
                    {
                        size = "U3";
                    }
                }
                else if (neighbours == 6 || neighbours == 7)
                {
                    probability2 = Random.Range(0, 101);
                    if (probability2 < probabilityU3)
                    {
                        size = "U3";
                    }
                    else
                    {
                        size = "U2";
                    }
                }
                else
                {
                    size = "U1";
                }
            }
            else
            {
                size = myEntity.currentLevelInfoToCreateSecondLayer[currTile.myEntity.zCoordinate, currTile.myEntity.xCoordinate];
            }


            pref = RepresentationPool.instance.GetDestroyableObstacleRepresentation(size,currentBiomeMap);
            // Kept in tempOb because InstantiateRoad parents its street pieces under it.
            tempOb = Instantiate(pref, allTilesWithDestroyableObstacle[i].transform);
            tempOb.GetComponent<TileElementBehaviour>().Init(myEntity.myElementInTileEntityFactory.Build("D"), currentLevelReferences, currTile);
            //2- Inicializo todas las partes del destruible que tengan visor de sprites
            List<ObstacleSpritesViewer> otherViewers = new List<ObstacleSpritesViewer>(tempOb.GetComponentsInChildren<ObstacleSpritesViewer>());
            if (otherViewers.Count > 0)
            {
                for (int j = 0; j < otherViewers.Count; j++)
                {
                    otherViewers[j].Init(currentLevelReferences.currentCameraBehaviour);
                }
            }

            // count tallies linked neighbours, up and down first, then right and left; each link
            // places one street piece.
            int count = 0;

            TileBehaviour n = currTile.myEntity.tileNeighbourUp;

            InstantiateRoad(n, currTile,ref count,90);

            n = currTile.myEntity.tileNeighbourDown;

            InstantiateRoad(n, currTile,ref count,270);

            bool canCreateRoadLeft = false;
            bool canCreateRoadDown = false;

            // Both vertical links mean a vertical run; no vertical link means a horizontal run may
            // follow.
            if (count == 2)
            {
                canCreateRoadLeft = true;
            }

            if (count == 0)
            {
                canCreateRoadDown = true;
            }



            n = currTile.myEntity.tileNeighbourRight;

            InstantiateRoad(n, currTile,ref count,180);
            // A horizontal run survives only when neither vertical side linked, right linked here
            // and left links next, leaving count at exactly 2 after the left check.
            if (canCreateRoadDown && count == 1 && !canCreateRoadLeft)
            {
                canCreateRoadDown = true;
            }
            else
            {
                canCreateRoadDown = false;
            }

            n = currTile.myEntity.tileNeighbourLeft;

            InstantiateRoad(n, currTile,ref count,0);
            if (canCreateRoadDown && count == 2)
            {
                canCreateRoadDown = true;
            }
            else
            {
                canCreateRoadDown = false;
            }

            // A vertical run keeps count at 2 only when neither side linked, and then gets one
            // random side piece at 0 or 180; a horizontal run gets one at 270 or 90. For example,
            // up and down linked with no sides gives count 2 and one extra piece. These go through
            // the three-argument overload.
            if (canCreateRoadLeft && count <= 2)
            {
                int rand = Random.Range(0, 2);
                if (rand == 0)
                {
                    n = currTile.myEntity.tileNeighbourLeft;
                    InstantiateRoad(n, currTile,0);
                }
                else
                {
                    n = currTile.myEntity.tileNeighbourRight;
                    InstantiateRoad(n, currTile,180);
                }
            }

            if (canCreateRoadDown)
            {
                int rand = Random.Range(0, 2);
                if (rand == 0)
                {
                    n = currTile.myEntity.tileNeighbourDown;
                    InstantiateRoad(n, currTile,270);
                }
                else
                {
                    n = currTile.myEntity.tileNeighbourUp;
                    InstantiateRoad(n, currTile,90);
                }
            }
        }
    }

    /// <summary>
    /// Adds a street piece under tempOb and increments the counter only when this tile and the
    /// neighbour both have visual "U" and the neighbour holds a kept destroyable. A null neighbour
    /// fails the Contains test first, so its coordinates are never read. The piece keeps the
    /// prefab's x and y rotation and takes -angle about z.
    /// </summary>
    public void InstantiateRoad(TileBehaviour currentNeighbour, TileBehaviour currentTile, ref int _neighbour, int _angle)
    {
        if (allTilesWithDestroyableObstacle.Contains(currentNeighbour) && myEntity.currentLevelInfoToCreateSecondLayer[currentTile.myEntity.zCoordinate, currentTile.myEntity.xCoordinate] == "U" && myEntity.currentLevelInfoToCreateSecondLayer[currentNeighbour.myEntity.zCoordinate, currentNeighbour.myEntity.xCoordinate] == "U")
        {
            _neighbour++;

            GameObject pref = RepresentationPool.instance.GetDecorationRepresentation("street", currentBiomeMap);
            GameObject go = Instantiate(pref, tempOb.transform);

            Vector3 euler = go.transform.rotation.eulerAngles;
            euler.z = -_angle;

            go.transform.rotation = Quaternion.Euler(euler);
        }
    }

    /// <summary>
    /// Adds the street piece with no neighbour test, rotated to -angle about z.
    /// </summary>
    public void InstantiateRoad(TileBehaviour currentNeighbour, TileBehaviour currentTile, int _angle)
    {
            GameObject pref = RepresentationPool.instance.GetDecorationRepresentation("street", currentBiomeMap);
            GameObject go = Instantiate(pref, tempOb.transform);

            Vector3 euler = go.transform.rotation.eulerAngles;
            euler.z = -_angle;

            go.transform.rotation = Quaternion.Euler(euler);
    }

    /// <summary>
    /// Adds one to the caller's counter, without resetting it, for each of the up, down, left,
    /// right and four diagonal cells that is a kept destroyable with visual "U". Diagonals are
    /// reached through the left and right neighbours, so when a side neighbour is absent its two
    /// diagonals are not counted either.
    /// </summary>
    private void CheckAllEightTilesAdyacentIfUrban(TileBehaviour currentTile, ref int _neighboursCounter)
    {
        if(currentTile != null)
        {
            TileBehaviour currenNeihgbour;
            //Casilla de arriba
            if (currentTile.myEntity.tileNeighbourUp != null)
            {
                currenNeihgbour = currentTile.myEntity.tileNeighbourUp;
                if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                {
                    _neighboursCounter++;
                }
            }

            //Casilla de abajo
            if (currentTile.myEntity.tileNeighbourDown != null)
            {
                currenNeihgbour = currentTile.myEntity.tileNeighbourDown;
                if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                {
                    _neighboursCounter++;
                }
            }

            //Casilla de la derecha + vecinos posibles
            if (currentTile.myEntity.tileNeighbourRight != null)
            {
                currenNeihgbour = currentTile.myEntity.tileNeighbourRight;
                if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate,
                    currenNeihgbour.myEntity.xCoordinate] == "U")
                {
                    _neighboursCounter++;
                }

                //Casilla de la derecha + vecino arriba
                if (currentTile.myEntity.tileNeighbourRight.myEntity.tileNeighbourUp != null)
                {
                    currenNeihgbour = currentTile.myEntity.tileNeighbourRight.myEntity.tileNeighbourUp;
                    if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                    {
                        _neighboursCounter++;
                    }
                }

                //Casilla de la derecha + vecino abajo
                if (currentTile.myEntity.tileNeighbourRight.myEntity.tileNeighbourDown != null)
                {
                    currenNeihgbour = currentTile.myEntity.tileNeighbourRight.myEntity.tileNeighbourDown;
                    if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                    {
                        _neighboursCounter++;
                    }
                }
            }

            //Casilla de la izquierda + vecinos posibles
            if (currentTile.myEntity.tileNeighbourLeft != null)
            {
                currenNeihgbour = currentTile.myEntity.tileNeighbourLeft;
                if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                {
                    _neighboursCounter++;
                }

                //Casilla de la izquierda + vecino arriba
                if (currentTile.myEntity.tileNeighbourLeft.myEntity.tileNeighbourUp != null)
                {
                    currenNeihgbour = currentTile.myEntity.tileNeighbourLeft.myEntity.tileNeighbourUp;
                    if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                    {
                        _neighboursCounter++;
                    }
                }

                //Casilla de la izquierda + vecino abajo
                if (currentTile.myEntity.tileNeighbourLeft.myEntity.tileNeighbourDown != null)
                {
                    currenNeihgbour = currentTile.myEntity.tileNeighbourLeft.myEntity.tileNeighbourDown;
                    if (allTilesWithDestroyableObstacle.Contains(currenNeihgbour) && myEntity.currentLevelInfoToCreateSecondLayer[currenNeihgbour.myEntity.zCoordinate, currenNeihgbour.myEntity.xCoordinate] == "U")
                    {
                        _neighboursCounter++;
                    }
                }
            }
        }
    }
    #endregion

    #region Create Wall Mountains
    /// <summary>
    /// Walks a random chain of adjacent plain obstacle tiles from a random start, then replaces
    /// each chain tile's obstacle with a range piece shaped by its chain neighbours. Consecutive
    /// chain tiles differ by one step in x or z, so IsSameColumn tells a vertical step from a
    /// horizontal one.
    /// </summary>
    private void CreateMountainRange()
    {
        if (myEntity.listWithPossibleObstaclesMountains.Count <= 0) return;

        int maxSize = 20; //El numero maximo posible de creación de cordillera que podemos encontrar en la parrilla
        int minimumTriesToSpawn = 2;
        const int maximumTriesToCreateRange = 40;
        // Each pass costs one try plus one per rejected neighbour, so a tile with four neighbours,
        // three of them rejected, uses four tries; the walk ends at 40 tries, 20 tiles or a dead
        // end.
        int tries = 0;//Contador de intentos de asignación en cada montaña asignada

        TileBehaviour startingRangeTile = myEntity.listWithPossibleObstaclesMountains[Random.Range(0, myEntity.listWithPossibleObstaclesMountains.Count)];
        List<TileBehaviour> currentMountainRange = new List<TileBehaviour>();

        currentMountainRange.Add(startingRangeTile);
        while (tries < maximumTriesToCreateRange && currentMountainRange.Count < maxSize)
        {
            tries++;
            List<TileBehaviour> availableNeighbours = new List<TileBehaviour>();

            for (int i = 0; i < startingRangeTile.myEntity.neighbours.Count; i++)
            {
                if (myEntity.listWithPossibleObstaclesMountains.Contains(startingRangeTile.myEntity.neighbours[i]) && !currentMountainRange.Contains(startingRangeTile.myEntity.neighbours[i]))
                {
                    availableNeighbours.Add(startingRangeTile.myEntity.neighbours[i]);
                }
                else
                {
                    tries++;
                }
            }

            if (availableNeighbours.Count <= 0)
            {
                break;
            }
            TileBehaviour nextTile = availableNeighbours[Random.Range(0, availableNeighbours.Count)];
            currentMountainRange.Add(nextTile);
            startingRangeTile = nextTile;
        }

        // Only chains of three or more tiles are drawn; shorter ones leave the existing obstacles
        // as they are.
        if (currentMountainRange.Count > minimumTriesToSpawn)
        {
            for (int i = 0; i < currentMountainRange.Count; i++)
            {
                bool comparisonDebug1 = false;
                bool comparisonDebug2 = false;

                // Destroys the parent object of the first ObstacleSpritesViewer under the tile
                // before the range piece is placed.
                Destroy(currentMountainRange[i].transform.GetComponentInChildren<ObstacleSpritesViewer>().gameObject.transform.parent.gameObject);
                // The ends get start pieces facing their single chain neighbour: 0 when that
                // neighbour has greater z, 2 for smaller z, 1 for greater x and 3 for smaller x.
                if (i == 0)
                {
                    if (IsSameColumn(currentMountainRange[i], currentMountainRange[i + 1]))
                    {
                        //FORMA ->
                        if (currentMountainRange[i + 1].myEntity.zCoordinate > currentMountainRange[i].myEntity.zCoordinate)//El siguiente de cordillera es mayor en z -> abajo
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 0);
                        }
                        else//El siguiente de cordillera es menor en z -> arriba
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 2);
                        }
                    }
                    else
                    {
                        if(currentMountainRange[i + 1].myEntity.xCoordinate > currentMountainRange[i].myEntity.xCoordinate)//El siguiente de cordillera es mayor en x ->derecha
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject,1);
                        }
                        else//El siguiente de cordillera es menor en x ->izquierda
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 3);
                        }
                    }
                }
                else if (i == currentMountainRange.Count - 1)
                {
                    if (IsSameColumn(currentMountainRange[i], currentMountainRange[i - 1]))
                    {
                        if (currentMountainRange[i - 1].myEntity.zCoordinate > currentMountainRange[i].myEntity.zCoordinate)//El anterior de cordillera me a en z -> abajo
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 0);
                        }
                        else//El anterior de cordillera me a en z -> arriba
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 2);
                        }
                    }
                    else
                    {
                        if(currentMountainRange[i - 1].myEntity.xCoordinate > currentMountainRange[i].myEntity.xCoordinate)//El anterior de cordillera me a en x -> derecha
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 1);
                        }
                        else//El anterior de cordillera me a en x -> izquierda
                        {                            
                            InstantiateMountainRangePart(true, true, currentMountainRange[i].gameObject, 3);
                        }
                    }
                }
                else
                {
                    // For middle tiles, a shared column on both sides gives a straight piece with
                    // position 1, no shared column on either side gives position 0, and a mix
                    // gives a corner.
                    if (IsSameColumn(currentMountainRange[i], currentMountainRange[i - 1]))
                    {
                        comparisonDebug1 = true;
                    }
                    if (IsSameColumn(currentMountainRange[i], currentMountainRange[i + 1]))
                    {
                        comparisonDebug2 = true;
                    }
                    if (comparisonDebug1 && comparisonDebug2)
                    {                        
                        InstantiateMountainRangePart(true, false, currentMountainRange[i].gameObject, 1);
                    }
                    else if (!comparisonDebug1 && !comparisonDebug2)
                    {                        
                        InstantiateMountainRangePart(true, false, currentMountainRange[i].gameObject, 0);
                    }
                    else if (i != 0 && currentMountainRange[i - 1].myEntity.zCoordinate > currentMountainRange[i].myEntity.zCoordinate)//El tile anterior @ SUBE
                    {
                        //FORMA <
                        if (i != currentMountainRange.Count - 1)
                        {
                            // Corner choice: with the previous tile at greater z, position 1 if
                            // the next has greater x, else 0. With the previous at smaller z, 3 or
                            // 2 the same way. With the previous at greater x, 1 if the next has
                            // greater z, else 3. With the previous at smaller x, 0 or 2 likewise.
                            if(currentMountainRange[i + 1].myEntity.xCoordinate > currentMountainRange[i].myEntity.xCoordinate)//El siguiente tile @ va a la derecha
                            {                               
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject,1);
                            }
                            else//POR DEFECTO IGUAL EN X
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 0);
                            }
                        }
                        else
                        {                            
                            InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 0);
                        }
                    }
                    else if (i != 0 && currentMountainRange[i - 1].myEntity.zCoordinate < currentMountainRange[i].myEntity.zCoordinate)//El tile anterior @ BAJA
                    {
                        //FORMA 4
                        if (i != currentMountainRange.Count - 1)
                        {
                            if (currentMountainRange[i + 1].myEntity.xCoordinate > currentMountainRange[i].myEntity.xCoordinate)//El siguiente tile @ va a la derecha
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 3);
                            }
                            else//POR DEFECTO IGUAL EN X
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 2);
                            }
                        }
                        else
                        {                            
                            InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 2);
                        }
                    }
                    else if (i != 0 && currentMountainRange[i - 1].myEntity.xCoordinate > currentMountainRange[i].myEntity.xCoordinate)//El tile anterior @ VA A LA IZQUIERDA
                    {
                        //FORMA 3
                        if (i != currentMountainRange.Count - 1)
                        {
                            if (currentMountainRange[i + 1].myEntity.zCoordinate > currentMountainRange[i].myEntity.zCoordinate)//El siguiente tile @ BAJA
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 1);
                            }
                            else//POR DEFECTO IGUAL EN Z
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 3);
                            }
                        }
                        else
                        {                            
                            InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 3);
                        }
                    }
                    else if (i != 0 && currentMountainRange[i - 1].myEntity.xCoordinate < currentMountainRange[i].myEntity.xCoordinate)//El tile anterior @ VA A LA DERECHA
                    {
                        //FORMA 2
                        if (i != currentMountainRange.Count - 1)
                        {
                            if (currentMountainRange[i + 1].myEntity.zCoordinate > currentMountainRange[i].myEntity.zCoordinate)//El siguiente tile @ BAJA
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 0);
                            }
                            else//POR DEFECTO IGUAL EN Z
                            {                                
                                InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 2);
                            }
                        }
                        else
                        {                            
                            InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 0);
                        }
                    }
                    else
                    {
                        InstantiateMountainRangePart(false, false, currentMountainRange[i].gameObject, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// isStarting takes precedence over isStraight. Each path maps positions 0 to 3 onto a biome
    /// representation key and places the piece as the tile's obstacle object through
    /// InitObjectsSpriteViewerObstacle. Straight pieces use only positions 0 and 1; any other
    /// position places nothing.
    /// </summary>
    private void InstantiateMountainRangePart(bool isStraight, bool isStarting,GameObject _go, int _position)
    {
        GameObject pref;
        if (isStarting)
        {
            if (_position == 0)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSU", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if(_position == 1)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSR", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if(_position == 2)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSD", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if(_position == 3)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSL", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
        }
        else if (isStraight)
        {
            if (_position == 0)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSH", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if (_position == 1)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRSV", currentBiomeMap);
                InitObjectsSpriteViewerObstacle(pref, _go);
            }
        }
        else
        {
            if (_position == 0)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRCUL", currentBiomeMap);


                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if (_position == 1)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRCUR", currentBiomeMap);


                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if (_position == 2)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRCDL", currentBiomeMap);


                InitObjectsSpriteViewerObstacle(pref, _go);
            }
            else if (_position == 3)
            {
                pref = RepresentationPool.instance.GetDecorationRepresentation("MRCDR", currentBiomeMap);

                InitObjectsSpriteViewerObstacle(pref, _go);
            }
        }
    }
    #endregion

    #region River Extra Path
    /// <summary>
    /// Tries up to 30 times to route one decorative highway between tiles on two different sides of
    /// the grid and draw it; the first drawn path ends the loop, so at most one highway appears.
    /// The first tutorial combat skips it.
    /// </summary>
    private void CreateRiverHighway()
    {
        if (myEntity.currentLevelInfoToCreate is TutorialCombat1) return;

        #region [INTERNAL_VARIABLES]
        int maxHighways = 30; //Maximas rutas extras en el mapa
        int maxRetryCount = 10; //Maximos intentos de generar el camino inicial
        int minimumTileCount = 1; //Colocamos el numero de casillas en el camino mínimo para evitar caminos cortos

        int randomStartingTile;
        int randomEndingTile;
        // Declared outside the attempt loop, so the pair from one attempt carries into the next.
        TileBehaviour startTile = null;
        TileBehaviour endTile = null;
        #endregion

        for (int i = 0; i < maxHighways; i++)
        {
            // Reset on each attempt, so the while loop and its inner for share a budget of 10 end
            // rolls.
            int retryCount = 0;
            // Rerolls until both tiles exist and both report IsBasic.
            while ((startTile == null || endTile == null) || (startTile.myEntity.IsBasic == false || endTile.myEntity.IsBasic == false))
            {
                randomStartingTile = Random.Range(0, 4); //Tile de borde generado
                randomEndingTile = Random.Range(0, 4); //Tile de borde de final
                startTile = GetStartAndEndHighway(randomStartingTile); //Tile de inicio es igual a un tile de borde
                // Rerolls the end side and tile until the sides differ and the end shares neither
                // x nor z with the start, or the retries run out. Side 0 is x = 0, 1 is z = 0, 2
                // is the last x and 3 is the last z.
                for (; (randomStartingTile == randomEndingTile || endTile == null || endTile.myEntity.xCoordinate == startTile.myEntity.xCoordinate || endTile.myEntity.zCoordinate == startTile.myEntity.zCoordinate) && retryCount < maxRetryCount; randomEndingTile = Random.Range(0, 4), endTile = GetStartAndEndHighway(randomEndingTile), retryCount++) { }
                if (retryCount >= maxRetryCount) break;
            }
            // When the retries are spent, this attempt draws nothing and the next one starts.
            if (retryCount < maxRetryCount)
            {
                List<TileBehaviour> currentHighwayPath = new List<TileBehaviour>();

                // CalculatePath leaves out its start tile, so it is added here first.
                currentHighwayPath.Add(startTile);

                List<TileBehaviour> highwayPath = new List<TileBehaviour>();
                // Searches with effect-tile costs added and obstacles avoided, so the route bends
                // around costly tiles.
                highwayPath = CalculatePath(startTile, endTile, true, false,false);

                if (highwayPath != null)
                {
                    currentHighwayPath.AddRange(highwayPath);
                    // Needs more than one tile.
                    if (currentHighwayPath != null && currentHighwayPath.Count > minimumTileCount)
                    {
                        for (int j = 0; j < currentHighwayPath.Count; j++)
                        {
                            bool highwayDebug1 = false;
                            bool highwayDebug2 = false;
                            // Each tile checks whether its previous and next path tiles share its
                            // column. At the ends the grid border stands in: a tile on the first
                            // or last x counts as entered sideways, and one on the first or last z
                            // as entered vertically, with the x test taking precedence at corners.
                            if (j != 0)
                            {
                                highwayDebug1 = IsSameColumn(currentHighwayPath[j], currentHighwayPath[j - 1]);
                            }
                            else
                            {
                                if (isThisTileInHorizontalBorder(currentHighwayPath[j]))
                                {
                                    highwayDebug1 = false;
                                }
                                else if (isThisTileInVerticalBorder(currentHighwayPath[j]))
                                {
                                    highwayDebug1 = true;
                                }
                            }

                            if (j != currentHighwayPath.Count - 1)
                            {
                                highwayDebug2 = IsSameColumn(currentHighwayPath[j], currentHighwayPath[j + 1]);
                            }
                            else
                            {
                                if (isThisTileInHorizontalBorder(currentHighwayPath[j]))
                                {
                                    highwayDebug2 = false;
                                }
                                else if (isThisTileInVerticalBorder(currentHighwayPath[j]))
                                {
                                    highwayDebug2 = true;
                                }
                            }

                            // Both links vertical give a straight piece at 90 degrees, and both
                            // horizontal give one at 0.
                            if ((highwayDebug1 && highwayDebug2) || (!highwayDebug1 && !highwayDebug2))
                            {
                                if (highwayDebug1 && highwayDebug2)
                                {
                                    InstantiateHighwayPart(true, ref currentHighwayPath, j, 90);
                                }

                                if (!highwayDebug1 && !highwayDebug2)
                                {
                                    InstantiateHighwayPart(true, ref currentHighwayPath, j,0);
                                }
                            }

                            else
                            {
                                // Corners: with the previous tile at greater z, or a start on the
                                // last z row, the angle is 0 when the next has greater x or the
                                // end is on the last x column, else 90. With the previous at
                                // smaller z, or a start on z = 0, it is 270 or 180 the same way.
                                if (j != 0 && currentHighwayPath[j - 1].myEntity.zCoordinate > currentHighwayPath[j].myEntity.zCoordinate ||
                                    j == 0 && currentHighwayPath[j].myEntity.zCoordinate == myEntity.gridSizeZ - 1) //El tile anterior Sube
                                {
                                    //FORMA <
                                    if (j != currentHighwayPath.Count - 1 && currentHighwayPath[j + 1].myEntity.xCoordinate > currentHighwayPath[j].myEntity.xCoordinate
                                        || j == currentHighwayPath.Count - 1 && currentHighwayPath[j].myEntity.xCoordinate == myEntity.gridSizeX - 1) //El siguiente tile Va a la derecha
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j,0);
                                    }

                                    else
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j,90);
                                    }
                                }

                                else if (j != 0 && currentHighwayPath[j - 1].myEntity.zCoordinate < currentHighwayPath[j].myEntity.zCoordinate ||
                                    j == 0 && currentHighwayPath[j].myEntity.zCoordinate == 0) //El tile anterior Baja
                                {
                                    //FORMA 4
                                    if (j != currentHighwayPath.Count - 1 && currentHighwayPath[j + 1].myEntity.xCoordinate > currentHighwayPath[j].myEntity.xCoordinate ||
                                        j == currentHighwayPath.Count - 1 && currentHighwayPath[j].myEntity.xCoordinate == myEntity.gridSizeX - 1) //El siguiente tile Va a la derecha
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j, 270);
                                    }

                                    else
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j,180);
                                    }
                                }

                                else if (j != 0 && currentHighwayPath[j - 1].myEntity.xCoordinate > currentHighwayPath[j].myEntity.xCoordinate ||
                                    j == 0 && currentHighwayPath[j].myEntity.xCoordinate == myEntity.gridSizeX - 1) //El tile anterior Va a la izquierda
                                {
                                    //FORMA 3
                                    if (j != currentHighwayPath.Count - 1 && currentHighwayPath[j + 1].myEntity.zCoordinate > currentHighwayPath[j].myEntity.zCoordinate ||
                                        j == currentHighwayPath.Count - 1 && currentHighwayPath[j].myEntity.zCoordinate == myEntity.gridSizeZ - 1) //El siguiente tile Baja
                                    {
                                        // With the previous tile at greater x, or a start on the
                                        // last x column, the angle is 0 when the next has greater
                                        // z or the end is on the last z row, else 270. With the
                                        // previous at smaller x, or a start on x = 0, it is 90 or
                                        // 180 the same way.
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j, 0);
                                    }

                                    else
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j, 270);
                                    }
                                }

                                else if (j != 0 && currentHighwayPath[j - 1].myEntity.xCoordinate < currentHighwayPath[j].myEntity.xCoordinate ||
                                    j == 0 && currentHighwayPath[j].myEntity.xCoordinate == 0) //El tile anterior Va a la derecha
                                {
                                    //FORMA 2
                                    if (j != currentHighwayPath.Count - 1 && currentHighwayPath[j + 1].myEntity.zCoordinate > currentHighwayPath[j].myEntity.zCoordinate
                                        || j == currentHighwayPath.Count - 1 && currentHighwayPath[j].myEntity.zCoordinate == myEntity.gridSizeZ - 1) //El siguiente tile Baja
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j, 90);
                                    }

                                    else
                                    {
                                        InstantiateHighwayPart(false, ref currentHighwayPath, j, 180);
                                    }
                                }
                                else
                                {
                                    // Fallback when no direction test matches: a straight piece at
                                    // 0.
                                    InstantiateHighwayPart(true, ref currentHighwayPath, j,0);
                                }
                            }
                        }
                        // Leaves the attempt loop once a highway is drawn.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places a straight or corner highway piece under the path tile, removes that tile's
    /// decoration, and keeps the prefab's x and y rotation while setting z to the angle.
    /// </summary>
    private void InstantiateHighwayPart(bool isStraight, ref List<TileBehaviour> _highwayTiles, int j, int _angle)
    {
        GameObject pref;
        GameObject go;
        if (isStraight)
        {
            pref = RepresentationPool.instance.GetDecorationRepresentation("HWS", currentBiomeMap);

            go = Instantiate(pref, _highwayTiles[j].transform);
            _highwayTiles[j].RemoveDecoration();

        }
        else
        {
            pref = RepresentationPool.instance.GetDecorationRepresentation("HWC", currentBiomeMap);

            go = Instantiate(pref, _highwayTiles[j].transform);
            _highwayTiles[j].RemoveDecoration();
        }
        Vector3 euler = go.transform.rotation.eulerAngles;
        euler.z = _angle;

        go.transform.rotation = Quaternion.Euler(euler);
    }

    /// <summary>
    /// Returns a random tile on one side: 0 is the x = 0 column, 1 the z = 0 row, 2 the last column
    /// and 3 the last row; any other value gives null.
    /// </summary>
    private TileBehaviour GetStartAndEndHighway(int _rand)
    {
        int xGrid = myEntity.tileGridBehaviour2DArray.GetLength(0);
        int zGrid = myEntity.tileGridBehaviour2DArray.GetLength(1);

        if (_rand == 0)
        {
            return GetTileInBorder(0, Random.Range(0, zGrid));
        }

        else if (_rand == 1)
        {
            return GetTileInBorder(Random.Range(0, xGrid), 0);
        }

        else if (_rand == 2)
        {
            return GetTileInBorder(xGrid - 1, Random.Range(0, zGrid));
        }

        else if (_rand == 3)
        {
            return GetTileInBorder(Random.Range(0, xGrid), zGrid - 1);
        }


        return null;
    }

    /// <summary>
    /// True for tiles on the first or last z row.
    /// </summary>
    private bool isThisTileInVerticalBorder(TileBehaviour _tileToCheck)
    {
        if (_tileToCheck.myEntity.zCoordinate == myEntity.tileGridBehaviour2DArray.GetLength(1) - 1 || _tileToCheck.myEntity.zCoordinate == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for tiles on the first or last x column.
    /// </summary>
    private bool isThisTileInHorizontalBorder(TileBehaviour _tileToCheck)
    {
        if (_tileToCheck.myEntity.xCoordinate == myEntity.tileGridBehaviour2DArray.GetLength(0) - 1 || _tileToCheck.myEntity.xCoordinate == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Equal x means the two tiles share a column; for adjacent tiles, that means they differ in z.
    /// </summary>
    private bool IsSameColumn(TileBehaviour _currTILE, TileBehaviour _tileToCompare)
    {
        if (_currTILE.myEntity.xCoordinate == _tileToCompare.myEntity.xCoordinate)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Indexes the tile array as [x, z]; both arguments must lie inside the grid.
    /// </summary>
    private TileBehaviour GetTileInBorder(int length0, int length1)
    {
        return myEntity.tileGridBehaviour2DArray[length0, length1];
    }

    #endregion

    #region Calculate Path

    /// <summary>
    /// Hago un pathfinding con el algoritmo de A*.
    /// </summary>
    /// <param name="initialTile"></param>
    /// <param name="endingTile"></param>
    /// <returns></returns>
    public List<TileBehaviour> CalculatePath(TileBehaviour initialTile, TileBehaviour endingTile, bool shouldEvadeEffectTiles, bool isPlayer, bool shouldIgnoreObstacles)
    {
        // A* over the neighbour links that stores gCost, hCost and parent on the tile entities
        // themselves, so all searches share that state. It returns the tiles after initialTile up
        // to and including endingTile, or null when the open list empties without reaching the
        // end.
        List<TileBehaviour> currentPathList = new List<TileBehaviour>();

        List<TileBehaviour> tilesToCheck = new List<TileBehaviour>();
        HashSet<TileBehaviour> usedTiles = new HashSet<TileBehaviour>();

        tilesToCheck.Add(initialTile);

        while (tilesToCheck.Count > 0)
        {
            // A linear scan picks the lowest CalculateFCost, with ties going to the lower hCost.
            TileBehaviour currentTile = tilesToCheck[0];
            for (int i = 0; i < tilesToCheck.Count; i++)
            {
                if (tilesToCheck[i].myEntity.CalculateFCost < currentTile.myEntity.CalculateFCost ||
                    (tilesToCheck[i].myEntity.CalculateFCost == currentTile.myEntity.CalculateFCost && tilesToCheck[i].myEntity.hCost < currentTile.myEntity.hCost))
                {
                    currentTile = tilesToCheck[i];
                }
            }

            tilesToCheck.Remove(currentTile);
            usedTiles.Add(currentTile);

            if (currentTile == endingTile)
            {
                currentTile = endingTile;
                // Follows parent links back from the end, stops before initialTile, and then
                // reverses the list so it runs from start to finish. A tile met twice means the
                // parent links loop; the error is logged and the partial path returned.
                while (currentTile != null)
                {
                    if (currentPathList.Contains(currentTile) == false)
                    {
                        currentPathList.Add(currentTile);
                        currentTile = currentTile.myEntity.parent;
                        if (currentTile == initialTile)
                        {
                            break;
                        }
                        continue;
                    }
                    Debug.LogError("ERROR DE LOOP. TILES REPETIDOS EN EL CURRENTPATH");
                    for (int i = 0; i < currentPathList.Count; i++)
                    {
                    }
                    Debug.Log(currentTile.name);
                    Debug.LogError("ERROR DE LOOP. TILES REPETIDOS EN EL CURRENTPATH");
                    break;
                }

                currentPathList.Reverse();
                return currentPathList;
            }
            List<TileBehaviour> neighboursWithoutNeighbour = currentTile.myEntity.neighbours;
            for (int i = 0; i < neighboursWithoutNeighbour.Count; i++)
            {
                // Empty tiles are never entered. Any other tile except the goal is skipped if it
                // holds an obstacle, unless shouldIgnoreObstacles is set, or any damageable
                // element. The goal is skipped only in player searches, when it holds damageable
                // elements.
                if (neighboursWithoutNeighbour[i].myEntity.IsEmpty == false) //Si no es nulo
                {
                    if (neighboursWithoutNeighbour[i] != endingTile)
                    {
                        if(!shouldIgnoreObstacles && neighboursWithoutNeighbour[i].myEntity.IsObstacle)//Check obstacle if should not ignore them.
                        {
                            continue;
                        }
                        if(neighboursWithoutNeighbour[i].myEntity.damageableElementsInTile.Count > 0)
                        {
                            continue;
                        }
                    }
                    if(neighboursWithoutNeighbour[i] == endingTile)
                    {
                        if(neighboursWithoutNeighbour[i].myEntity.damageableElementsInTile.Count > 0 && isPlayer)
                        {
                            continue;
                        }
                    }

                    // Step cost is the Manhattan distance, 1 for adjacent tiles, plus the current
                    // tile's movementCost when effect tiles are avoided; gCost 3 and movementCost
                    // 2 give 3 + 1 + 2 = 6.
                    int moveCost = currentTile.myEntity.gCost + GetDistance(currentTile, neighboursWithoutNeighbour[i]);
                    if (shouldEvadeEffectTiles)
                    {
                        moveCost += currentTile.myEntity.movementCost;
                    }
                    // A tile is updated when this route is cheaper, or when it is neither closed
                    // nor open yet, so first contact always records the cost and parent.
                    if (moveCost < neighboursWithoutNeighbour[i].myEntity.gCost || (usedTiles.Contains(neighboursWithoutNeighbour[i]) == false && tilesToCheck.Contains(neighboursWithoutNeighbour[i]) == false))
                    {
                        neighboursWithoutNeighbour[i].myEntity.gCost = moveCost;
                        neighboursWithoutNeighbour[i].myEntity.hCost = GetDistance(neighboursWithoutNeighbour[i], endingTile);
                        neighboursWithoutNeighbour[i].myEntity.parent = currentTile;

                        if (tilesToCheck.Contains(neighboursWithoutNeighbour[i]) == false)
                        {
                            tilesToCheck.Add(neighboursWithoutNeighbour[i]);
                        }
                    }
                }
                continue;
            }
        }
        return null;
    }

    /// <summary>
    /// Calculo la distancia del path en concreto, mirando la coordenada x y z de un nodo y otro 
    /// </summary>
    /// <param name="nodeA"></param>
    /// <param name="nodeB"></param>
    /// <returns></returns>
    private int GetDistance(TileBehaviour nodeA, TileBehaviour nodeB) //Obtener la distancia entre 2 tiles concretos
    {
        // Manhattan distance, so (2, 3) to (5, 1) is 3 + 2 = 5; it serves both as the step cost
        // and as the A* estimate.
        return (Mathf.Abs(nodeA.myEntity.xCoordinate - nodeB.myEntity.xCoordinate) +
            Mathf.Abs(nodeA.myEntity.zCoordinate - nodeB.myEntity.zCoordinate));
    }
    #endregion

    #region Elements scripts and others

    //Metodo que instancia un objeto en el tile e inicializa sus visores de sprites
    private void InitObjectsSpriteViewer(GameObject _pref, GameObject _go)
    {
        // Stores the new object in tempOb, which CreateGrid and InitObjectsSpriteViewerObstacle
        // read straight after this call, then initialises sprite viewers on it with the current
        // camera.
        tempOb = Instantiate(_pref, _go.transform);
        if (tempOb.GetComponent<ObstacleSpritesViewer>())
        {
            tempOb.GetComponent<ObstacleSpritesViewer>().Init(currentLevelReferences.currentCameraBehaviour);
        }
        
        List<ObstacleSpritesViewer> otherViewers = new List<ObstacleSpritesViewer>(tempOb.GetComponentsInChildren<ObstacleSpritesViewer>());
        if (otherViewers.Count > 0)
        {
            for (int j = 0; j < otherViewers.Count; j++)
            {
                otherViewers[j].Init(currentLevelReferences.currentCameraBehaviour);
            }
        }
    }

    private void InitObjectsSpriteViewerObstacle(GameObject _pref, GameObject _go)
    {
        InitObjectsSpriteViewer(_pref,_go);
        // _go must carry a TileBehaviour; its obstacle reference is replaced by the object just
        // created.
        _go.GetComponent<TileBehaviour>().myObstacleObject = tempOb;
    }
    #endregion
}
