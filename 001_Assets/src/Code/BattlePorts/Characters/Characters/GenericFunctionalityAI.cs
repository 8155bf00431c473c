using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System.Linq;

/// <summary>
/// Movement and attack routines shared by the enemy AIs. Each one queues commands on the level
/// manager rather than acting at once.
/// </summary>
public static class GenericFunctionalityAI
{
    //Ataque cargado completo. Si el enemigo ya tiene algo guardado en su standby dispara, si no lo tiene carga el ataque.
    public static void FullAttackCharged(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen, bool _shouldEndMovement = true)
    {
        // Defaults to true, so the enemy counts as moved unless the caller passes false.
        _enEntity.haveIMovedThisTurn = _shouldEndMovement;

        //Uso la lista del standby para comprobar si hay algo o no para ver si ya se ha hecho la carga o no, si la ha hecho lanzo el ataque, si no fuerzo la carga y la cinemática.
        if (_enEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
        {
            // Charging takes two calls: the first stores a standby attack, and the next one fires
            // it.
            OnlyShootAttack(_enEntity, _enBehaviour, _objectiveChosen);
        }
        //Si los comandos están vacíos meto la carga del ataque y cinemática.
        else
        {
            OnlyChargeAttack(_enEntity, _enBehaviour, _objectiveChosen);
        }
    }

    //Los dos métodos que se usan dentro de la carga full
    //Lanza el ataque que estaba cargado en el standby.
    public static void OnlyShootAttack(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        //Veamos, la posición a atacar la guardo aquí, no en la atacar del pj para poder hacerlo sin mover cuando no se le ataca si no mover el movimiento enemigo en el AI concreto no hay forma de actualizar ese punto a atacar... de todas formas si se está cargando creo que no debería moverse... 
        _enEntity.myLogicAi.positionToAttack = _enEntity.currentCharacterInfo.standbyAttackCommand[0].attackedPosition;

        //Borro los disparos precargados y vuelvo a crear el disparo sobre la posición guardada.
        _enEntity.currentCharacterInfo.standbyAttackCommand.Clear();

        // The standby list is rebuilt with one fresh attack on the saved position, so exactly one
        // command is queued below.
        _enEntity.currentCharacterInfo.standbyAttackCommand.Add(new Characters.CommandAttack(0, _enBehaviour, _enEntity.myLogicAi.positionToAttack));

        //Añado la cola de comandos de disparos que se han estado preparando y además hago un desmarcaje del target en curso...
        for (int shootCommand = 0; shootCommand < _enEntity.currentCharacterInfo.standbyAttackCommand.Count; shootCommand++)
        {
            _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(_enEntity.currentCharacterInfo.standbyAttackCommand[shootCommand]);

            //Quito del tablero la mostración
            List<TileBehaviour> attacksGizmo = _enEntity.currentCharacterInfo.standbyAttackCommand[shootCommand].PeekGizmo();

            // The aiming marks set while charging are removed as the shot is queued.
            if (attacksGizmo != null && attacksGizmo.Count > 0)
            {
                for (int i = 0; i < attacksGizmo.Count; i++)
                {
                    attacksGizmo[i].SetTileStateFeedbackCharacterAiming(false);
                }
            }
        }

        //Vacío la lista de disparos precargados y debería estar listo para su fin...no volverá a hacer ningún efecto.
        _enEntity.currentCharacterInfo.standbyAttackCommand.Clear();
    }

    public static void OnlyChargeAttack(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        //Muevo la cámara del personaje al objetivo y espero
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExecuteQueueAtStart(new CommandMoveCamera(_enBehaviour.currentLevelReferences.currentCameraBehaviour, _enBehaviour.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates(), 15, 5));
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandWait(1));

        _enBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(_enBehaviour.gameObject, 2.5f);
        _enEntity.myLogicAi.positionToAttack = _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates();

        //Genero un comando de ataque retrasado
            int addedCommandIndex = _enEntity.currentCharacterInfo.standbyAttackCommand.Count;
        // The index was taken before Add, so it points at the command added here.
        _enEntity.currentCharacterInfo.standbyAttackCommand.Add(new Characters.CommandAttack(0, _enBehaviour, _enEntity.myLogicAi.positionToAttack));

        //Marco en el tablero las casillas a las que apunta el ataque cargado
        List<TileBehaviour> attacksGizmo = _enEntity.currentCharacterInfo.standbyAttackCommand[addedCommandIndex].PeekGizmo();

        // PeekGizmo must not return null here. The enemy turns toward the target only when the
        // attack marks tiles.
        if (attacksGizmo.Count > 0)
        {
            for (int i = 0; i < attacksGizmo.Count; i++)
            {
                attacksGizmo[i].SetTileStateFeedbackCharacterAiming(true);
            }

            _enBehaviour.RotateCharacterFacingPosition(_objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinatesInVector3());
        }

        SoundManager.Instance.PlaySound("rbt_charge_attack_sound", false);
    }

    /************************************
    *Movimientos de búsqueda de objetivo*
    ************************************/
    //Método que limita los tiles de avance del path de movimiento... me lo pelo de la función que había antes en EnemyMecha
    private static void RemoveExtraTilesPathMovement(Characters.EnemyEntity _enEntity)
    {
        //Este método me va a forzar las casillas a la capacidad de movimiento máxima
        int maxNumberOfTilesToMove = _enEntity.enemyMovementAttackRangesList[_enEntity.enemyMovementAttackRangesList.Count - 1].numberOfTilesMovement; 

        //Repaso el número de casillas del movimiento y le paso si me paso de un límite -apañado pero funciona-... digo esto porque no pude borrarlo en la otra función no sé por qué porque el número no me cuadraba...
        if (_enEntity.pathToCurrentObjective.Count > maxNumberOfTilesToMove)
        {
            // This cuts the path to its first maxNumberOfTilesToMove tiles: a path of 7 with a max
            // of 4 leaves 4. The maximum comes from the last entry of
            // enemyMovementAttackRangesList, which must be non-empty and hold the largest
            // movement.
            for (int i = 0; i < _enEntity.pathToCurrentObjective.Count; i++)
            {
                if (i >= maxNumberOfTilesToMove)
                {
                    _enEntity.pathToCurrentObjective.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    //Método que me busca el rango en curso en el que me atacan... si se mueve menos o igual que el mínimo atacará con el rango de menos número de ataques -por ejemplo- en el caso de que no lo haga se moverá más que el mínimo y atacará con el siguiente rango cercano...
    private static void AssignCurrentMovementAttackRange(Characters.EnemyEntity _enEntity)
    {
        // Picks the first entry whose movement covers the path length, so the list is expected in
        // ascending movement order. After RemoveExtraTilesPathMovement the last entry always
        // covers it; otherwise the field keeps its previous value.
        for (int i = 0; i < _enEntity.enemyMovementAttackRangesList.Count; i++)
        {
            //En caso de que se mueva menos o igual que alguno de los listados... me voy yendo... XD
            if (_enEntity.pathToCurrentObjective.Count <= _enEntity.enemyMovementAttackRangesList[i].numberOfTilesMovement)
            {
                //Le seteo el rango a la variable que me van a usar el resto de métodos para calcular los ataques.
                _enEntity.myLogicAi.currentTurnEnemyMovementAttackRanges = _enEntity.enemyMovementAttackRangesList[i];
                return;
            }
        }
    }

    //Método de movimiento base del pj en curso. Se le puede pasar un reductor de puntos de acción en función de donde lo metan claro está
    public static void BasicMove(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        //Hago una comprobación por si no tengo objetivo para moverme a él y no petar el juego
        if (_enEntity.objectiveChosen == null)
        {
            // Without an objective, nothing is queued and no action points are spent.
            Debug.LogError("No se ha encontrado ningún jugador como objetivo");
            return;
        }

        //Creo la lista de pasos hasta el objetivo
        _enEntity.pathToCurrentObjective = new List<TileBehaviour>();

        //Calculo el camino al objetivo.
        _enEntity.pathToCurrentObjective = _enBehaviour.currentLevelReferences.currentTileManager.CalculatePath(_enEntity.currentCharacterInfo.currentTile, _enEntity.objectiveChosen.GetTileBehaviour(), true, false, _enEntity.canMoveThroughObstacleTiles);

        //Compruebo que haya camino hasta el objetivo.
        if (_enEntity.pathToCurrentObjective == null)
        {
            Debug.LogError("El camino ha dado null hasta el objetivo. Esto no debería ser posible ya que esta comprobación se hace primero en DetermineObjetiveWithWeights");
        }

        //Quito la última casilla al ser el objetivo, ya no la necesito no me importa qué tipo de casilla sea.
        _enEntity.pathToCurrentObjective.RemoveAt(_enEntity.pathToCurrentObjective.Count - 1);

        //Me reduce el número de pasos máximo y el mínimo -la lleva al máximo- en función de los pasos máximos que pueda dar en función de rango de ataque, la función está más arriba...
        RemoveExtraTilesPathMovement(_enEntity);

        //Cálculos de rangos enemigos en concreto en función del skill clase o chasis... comparo con el rango de mi habilidad de ataque para hacer la lógica de la idea del movimiento ideal para que me ataque... es un cálculo cableado pero con mucho dolor...
        int myAttackRange = ((_enEntity.equippedWeaponEntity.GetWeaponRangeAreaCommand(_enBehaviour) as AreaCommand).radius) - 1;

        // The weapon range command must be an AreaCommand. Range is radius minus 1, then 0 or 1
        // less at random, because int Range excludes its maximum. For example, radius 4 gives 3 or
        // 2.
        if (myAttackRange > 0)
        {
            myAttackRange -= Random.Range(0, 2);
        }

        //Esto me asegura siempre el rango-1 o rango-2...
        if (_enEntity.pathToCurrentObjective.Count > myAttackRange)
        {
            // Only paths longer than the range are shortened, by that many tiles, so the enemy
            // stops within reach. Example: a path of 6 with range 3 moves 3 tiles.
            for (int i = 0; i < myAttackRange; i++)
            {
                _enEntity.pathToCurrentObjective.RemoveAt(_enEntity.pathToCurrentObjective.Count - 1);
            }
        }

        //Le asigno el rango de movimiento-ataque en curso en función de cuántas casillas va a mover. Esto lo usará el AI base y el del boss de la línea para ver cuántos ataques le meten y qué retardo en su movimiento o no le meten...
        AssignCurrentMovementAttackRange(_enEntity);

        //Añado el movimiento a la lista sencillo... 
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new Characters.CommandMove(_enBehaviour, _enEntity.pathToCurrentObjective));

        //Actualizo la lógica non grata de consumo de ap del boss... 
        if (_isBossToRemoveApWithMovement)
        {
            // Action points are charged per tile of the final, trimmed path.
            _enEntity.MovementRemoveActionPoints(_enEntity.pathToCurrentObjective.Count);
        }
    }

    //Método de movimiento concreto hasta una tile... para no duplicar las comprobaciones parecidas que hay en el método básico... Sólo lo he puesto en Createstructure en otra se pone bien simplemente pasándole la casilla a la que lo quiero mover
    public static void BasicMoveToConcreteTile(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, TileBehaviour _tileToMove)
    {
        //Creo la lista de pasos hasta el objetivo
        _enEntity.pathToCurrentObjective = new List<TileBehaviour>();

        //Le indico que el camino a seguir es una casilla, en este caso era específico... createstructure
        _enEntity.pathToCurrentObjective = _enBehaviour.currentLevelReferences.currentTileManager.CalculatePath(_enEntity.currentCharacterInfo.currentTile, _tileToMove, true, false, _enEntity.canMoveThroughObstacleTiles);

        //Compruebo que haya camino hasta la casilla.
        if (_enEntity.pathToCurrentObjective == null)
        {
            Debug.LogError("El camino ha dado null hasta el objetivo. Esto no debería ser posible ya que esta comprobación se hace primero en DetermineObjetiveWithWeights");
        }

        //Quito la última casilla al ser el objetivo, ya no la necesito no me importa qué tipo de casilla sea.
        _enEntity.pathToCurrentObjective.RemoveAt(_enEntity.pathToCurrentObjective.Count - 1);

        //Me lo recorta en función de los ataques posibles -derivado de la habilidad de rango de ataque del pj-
        RemoveExtraTilesPathMovement(_enEntity);

        //Le asigno el rango de movimiento-ataque en curso en función de cuántas casillas va a mover. Esto lo usará el AI base y el del boss de la línea para ver cuántos ataques le meten y qué retardo en su movimiento o no le meten...
        AssignCurrentMovementAttackRange(_enEntity);

        //Añado el movimiento a la lista sencillo... te había calculao el path de esta para corto
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new Characters.CommandMove(_enBehaviour, _enEntity.pathToCurrentObjective));
    }

    //Movimiento específico del RC boss: se coloca en línea recta con el objetivo a la distancia de su arma.
    public static void MoveWithWeaponInLine(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        //Hago una comprobación por si no tengo objetivo para moverme a él y no petar el juego como es un método de movimiento hago yo la comprobación.
        if (_enEntity.objectiveChosen == null)
        {
            Debug.LogError("No se ha encontrado ningún jugador como objetivo");
            return;
        }

        //Lista de extracción de las la posiciones fuera del rango
        List<TileBehaviour> tilesOutsideEffectRange = new List<TileBehaviour>();

        //Accedo al comando de ataque para sacar el radio de ataque... XD.. que es literalmente la función de las narices y otra más guarra todavía...
        AreaCommand myAreaAttack = _enEntity.equippedWeaponEntity.GetWeaponRangeAreaCommand(_enBehaviour) as AreaCommand;

        //Guardo el tile hasta el mecha actual...
        TileBehaviour currObjectiveTile = _enEntity.objectiveChosen.GetTileBehaviour();

        //Recorro en un for de radio del rango -lo sumo y le resto valores hasta que acabe- aquí jugamos con 4 casillas, que pueden ser de posiciones mínimas del ataque y que en el método buscara la más cercana que seá la siguiente estructura...
        //Donde radio sería la distancia en línea recta en los ejes X y Z desde el objetivo
        //Se añaden si pueden ser movidas y no hay ningún objetivo en ella...
        TileBehaviour currWeightTileBehaviourTile;
        // Searches the four straight-line tiles around the target, farthest first. With radius 3
        // it checks distance 3, then 2, then 1. The target's own tile, at distance 0, is never
        // checked.
        for (int j = 0; j < myAreaAttack.radius; j++)
        {
            //Mantengo el offset de posición a colocar la mantente centrada en el obetivo...
            int fixDistance = myAreaAttack.radius - j;

            //Añado la casilla de arriba
            currWeightTileBehaviourTile = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(currObjectiveTile.myEntity.xCoordinate, currObjectiveTile.myEntity.zCoordinate + fixDistance);
            // A tile qualifies only if it exists, is basic and holds no damageable.
            if (currWeightTileBehaviourTile != null && currWeightTileBehaviourTile.myEntity.IsBasic && currWeightTileBehaviourTile.myEntity.damageableElementsInTile != null && currWeightTileBehaviourTile.myEntity.damageableElementsInTile.Count == 0)
            {
                tilesOutsideEffectRange.Add(currWeightTileBehaviourTile);
            }

            //Añado la casilla de abajo
            currWeightTileBehaviourTile = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(currObjectiveTile.myEntity.xCoordinate, currObjectiveTile.myEntity.zCoordinate - fixDistance);
            if (currWeightTileBehaviourTile != null && currWeightTileBehaviourTile.myEntity.IsBasic && currWeightTileBehaviourTile.myEntity.damageableElementsInTile != null && currWeightTileBehaviourTile.myEntity.damageableElementsInTile.Count == 0)
            {
                tilesOutsideEffectRange.Add(currWeightTileBehaviourTile);
            }

            //Añado la casilla de la derecha
            currWeightTileBehaviourTile = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(currObjectiveTile.myEntity.xCoordinate + fixDistance, currObjectiveTile.myEntity.zCoordinate);
            if (currWeightTileBehaviourTile != null && currWeightTileBehaviourTile.myEntity.IsBasic && currWeightTileBehaviourTile.myEntity.damageableElementsInTile != null && currWeightTileBehaviourTile.myEntity.damageableElementsInTile.Count == 0)
            {
                tilesOutsideEffectRange.Add(currWeightTileBehaviourTile);
            }

            //Añado la casilla de la izquierda
            currWeightTileBehaviourTile = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(currObjectiveTile.myEntity.xCoordinate - fixDistance, currObjectiveTile.myEntity.zCoordinate);
            if (currWeightTileBehaviourTile != null && currWeightTileBehaviourTile.myEntity.IsBasic && currWeightTileBehaviourTile.myEntity.damageableElementsInTile != null && currWeightTileBehaviourTile.myEntity.damageableElementsInTile.Count == 0)
            {
                tilesOutsideEffectRange.Add(currWeightTileBehaviourTile);
            }

            //Sólo hasta que haya algo y si no cambiamos la posición a la que irá...
            if (tilesOutsideEffectRange.Count > 0)
            {
                // The first distance with any qualifying tile wins, so the enemy keeps the longest
                // reach it can.
                break;
            }
            else
            {
                tilesOutsideEffectRange.Clear();
            }
        }

        //Meto todo lo que encuentra en la nueva lista de resultados mínimos... 
        List<TileBehaviour> minTiles = new List<TileBehaviour>();
        int currDistance = 0;

        //Si no hay ninguna casilla válida lo muevo de forma básica...
        if (tilesOutsideEffectRange.Count == 0)
        {
            //Lo muevo sin más
            BasicMove(_enEntity, _enBehaviour, _isBossToRemoveApWithMovement);
            // With no free straight-line tile, it falls back to the normal approach.
            return;
        }
        for (int i = 0; i < tilesOutsideEffectRange.Count; i++)
        {
            //Creo la lista de pasos hasta el objetivo
            _enEntity.pathToCurrentObjective = new List<TileBehaviour>();

            //Le indico que el camino a seguir es una casilla, en este caso era específico... createstructure
            _enEntity.pathToCurrentObjective = _enBehaviour.currentLevelReferences.currentTileManager.CalculatePath(_enEntity.currentCharacterInfo.currentTile, tilesOutsideEffectRange[i], true, false, _enEntity.canMoveThroughObstacleTiles);

            if (_enEntity.pathToCurrentObjective != null)
            {
                //Me aseguro que la que me pongo es de las más cortas...
                if (currDistance == 0 || _enEntity.pathToCurrentObjective.Count <= currDistance)
                {
                    //En caso de que la que vaya a añadir sea la mejor actual...
                    if (_enEntity.pathToCurrentObjective.Count < currDistance)
                    {
                        minTiles.Clear();
                    }

                    //Seteo la nueva distancia y la añado a la lista de minimos para el random.
                    currDistance = _enEntity.pathToCurrentObjective.Count;
                    minTiles.Add(tilesOutsideEffectRange[i]);
                }
            }
        }

        //Si no encuentra ningún camino le digo que se vaya por donde pueda con el movimiento básico...
        if(minTiles.Count == 0)
        {
            // None of the line tiles is reachable, so it falls back to the normal approach.
            BasicMove(_enEntity, _enBehaviour, _isBossToRemoveApWithMovement);
            return;
        }

        //En caso de encontrar una práctica la cojo directamente con el random... y le seteo ese como camino...
        if (minTiles.Count > 0)
        {
            // int Range excludes its maximum, so this is always a valid index.
            int randTile = Random.Range(0, minTiles.Count);

            //Me pierdo el cálculo anterior para volver a tener el camino a esa casilla definitivo, básicamente me ahorro una List<int> e iterar las listas.
            _enEntity.pathToCurrentObjective = new List<TileBehaviour>();

            //Le indico que el camino a seguir es una casilla, en este caso era específico... createstructure
            _enEntity.pathToCurrentObjective = _enBehaviour.currentLevelReferences.currentTileManager.CalculatePath(_enEntity.currentCharacterInfo.currentTile, minTiles[randTile], true, false, _enEntity.canMoveThroughObstacleTiles);
        }


        //Me lo recorta en función de los ataques posibles -derivado de la habilidad de rango de ataque del pj-
        RemoveExtraTilesPathMovement(_enEntity);

        //Le asigno el rango de movimiento-ataque en curso en función de cuántas casillas va a mover. Esto lo usará el AI base y el del boss de la línea para ver cuántos ataques le meten y qué retardo en su movimiento o no le meten...
        AssignCurrentMovementAttackRange(_enEntity);

        //Añado el movimiento a la lista sencillo... 
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new Characters.CommandMove(_enBehaviour, _enEntity.pathToCurrentObjective));

        //Actualizo la lógica non grata de consumo de ap del boss... 
        if (_isBossToRemoveApWithMovement)
        {
            // The trim above can leave the enemy short of the line tile. Action points are charged
            // only for the tiles actually queued.
            _enEntity.MovementRemoveActionPoints(_enEntity.pathToCurrentObjective.Count);
        }
    }
}
