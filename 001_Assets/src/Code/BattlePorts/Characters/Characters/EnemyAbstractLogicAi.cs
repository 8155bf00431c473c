using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Base enemy AI. It picks a target by weighted roulette, decides alertness and attack reach, and
/// queues move, attack, cooldown and end-of-turn commands. The three flags set at construction
/// choose which target groups GetObjective considers.
/// </summary>
public abstract class EnemyAbstractLogicAi
{
    public Vector2Int positionToAttack;

    private bool shouldTargetMechas = false;
    private bool shouldTargetEnemies = false;
    private bool shouldTargetObjectives = false;

    public bool otherBossIsDead = false;

    public Characters.EnemyEntity.EnemyMovementAttackRanges currentTurnEnemyMovementAttackRanges;
    /// <summary>
    /// Counts the attacks queued by Attack. CanIAttack allows another attack only while this stays
    /// below numberOfAttacks of the current movement-attack range.
    /// </summary>
    public int numberOfAttacksThisTurn = 0;

    public abstract EnemyAbstractLogicAi NewInstance();
    public bool isBossLifeBarFirst = true;

    public EnemyAbstractLogicAi(bool _shouldTargetEnemies, bool _shouldTargetMechas, bool _shouldTargetObjectives)
    {
        shouldTargetEnemies = _shouldTargetEnemies;
        shouldTargetMechas = _shouldTargetMechas;
        shouldTargetObjectives = _shouldTargetObjectives;
    }

    /***************************************************
    * Comprobación del objetivo en curso para atacar  *
    ***************************************************/

    //Método central de elección del objetivo a atacar en la AI base. Pondera en función de si se mueve, si mata, si está muy dañado... Pero también lo comprueba la IA base como si él estuviera en la casilla del objetivo para la elección final.
    public virtual IDamageable GetObjective(Characters.Enemies.EnemyBehaviour enemy)
    {
        //En esta clase guardo los puntos de toma de decisión por si me hace falta la lista en el futuro para calcular con más exactitud o para hacer testeos.
        List<EnemyWeightsDecisionPoints> currWeights = new List<EnemyWeightsDecisionPoints>();

        //Recibo una lista de tiles con los objetivos a valorar
        List<TileBehaviour> tileList = GetObjectiveTiles(enemy);

        //En caso de no tener objetivos -que no debería darse- devuelvo null.
        IDamageable tempObj;
        // Side effect: pathToCurrentObjective is overwritten for every candidate, so afterwards it
        // holds the path to the last tile tried, not to the chosen target. Tiles with a null path
        // get no weight and can never be picked.
        if (tileList.Count > 0)
        {
            //Calculo el path hasta cada uno de los posibles objetivos y le doy una puntuación
            for (int i = 0; i < tileList.Count; i++)
            {
                //Creo la lista de pasos hasta el objetivo
                enemy.myEnemyEntity.pathToCurrentObjective = new List<TileBehaviour>();

                //Calculo el camino al objetivo actual.
                enemy.myEnemyEntity.pathToCurrentObjective = enemy.currentLevelReferences.currentTileManager.CalculatePath(enemy.myEnemyEntity.currentCharacterInfo.currentTile, tileList[i], true, false, enemy.myEnemyEntity.canMoveThroughObstacleTiles);

                //A más pasos mayor puntuación.
                //Si no encuentro un camino no siguo calculando el peso debido.
                if (enemy.myEnemyEntity.pathToCurrentObjective != null)
                {
                    //Número de tiles hasta la casilla objetivo
                    int pathToCurrentObjectiveNumberOfTiles = enemy.myEnemyEntity.pathToCurrentObjective.Count;

                    // Only the first damageable in the tile is weighed. The tile must hold at
                    // least one, or the index throws.
                    IDamageable currObjBehaviour = tileList[i].myEntity.damageableElementsInTile[0];

                    //Asigno puntuación en función de la casilla y del objetivo en ella.
                    EnemyWeightsDecisionPoints tempWeights = new EnemyWeightsDecisionPoints(pathToCurrentObjectiveNumberOfTiles, GetCharactersForWeight(currObjBehaviour, enemy), GetLifePoints(currObjBehaviour, enemy), currObjBehaviour);
                    currWeights.Add(tempWeights);
                }
            }
        }


        //En caso de no tener objetivos -que no debería darse- devuelvo null a ver qué pasa.
        if (currWeights.Count == 0)
        {
            // Null when no candidate tile was reachable; callers must handle it.
            return null;
        }

        //Inicializo el objetivo y el valor aleatorio de elección.
        tempObj = null;
        float randChoice = 0;

        //En caso de tener uno sólo devuelvo ese
        if (currWeights.Count == 1)
        {
            // A single candidate is returned without drawing a random number.
            tempObj = currWeights[0].thisWeightsObjective;
        }
        //En caso de haber más de uno los pondero aleatoriamente
        else
        {
            //Guardo los puntos acumulados y el número máximo
            float totalPoints = 0;

            //Hago un orderby del más grande al más pequeño
            IOrderedEnumerable<EnemyWeightsDecisionPoints> orderedWeights = currWeights.OrderByDescending(w => w.totalWeight);

            //Sumo los puntos de toda la lista
            foreach (EnemyWeightsDecisionPoints currE in orderedWeights)
            {
                // A lower weight means a better target, so the roulette works on inverses.
                // Example: weights 2 and 4 give 0.5 + 0.25 = 0.75 in total.
                totalPoints += 1f / currE.totalWeight;
            }

            //Repondero el valor de cada peso para que sea un porcentaje del total (el total de la suma de todos debe dar 100)
            foreach (EnemyWeightsDecisionPoints currE in orderedWeights)
            {
                // Each weight becomes its share of 100, so the example gives 66.7 and 33.3.
                // orderedWeights is a deferred query, so every foreach sorts again.
                // OrderByDescending reads the whole list before yielding, so changing totalWeight
                // here does not disturb this loop.
                currE.totalWeight = 1f / currE.totalWeight / totalPoints * 100;
            }

            //Genero la varible aleatoria para saber quién gana
            randChoice = Random.Range(1f, 100f);

            //Vuelvo a recorrer el array y ahora resto los valores, el primero que llegue a cero o lo pase, me lo quedo como objetivo. 
            foreach (EnemyWeightsDecisionPoints currE in orderedWeights)
            {
                // This foreach sorts by the new shares, so candidates are walked from highest
                // chance to lowest. The first whose share covers the remaining draw wins. Example:
                // a draw of 70 against 66.7 and 33.3 leaves 3.3, which the second one covers.
                if ((randChoice) - currE.totalWeight <= 0)
                {
                    tempObj = currE.thisWeightsObjective;
                    break;
                }
                else
                {
                    randChoice -= currE.totalWeight;
                }
            }

            //En caso extraño de que no haya ganado ó se haya perdido por el camino la última casilla se la damos ya que fue la nos calculamos el primer paso y sino pues nada, todos parados!
            if (tempObj == null)
            {
                // Reached only when float rounding leaves a remainder. This takes the last
                // candidate in insertion order, not in roulette order.
                tempObj = currWeights[currWeights.Count - 1].thisWeightsObjective;
            }
        }

        //Compruebo con un debug.uerror que el objetivo no sea nullo, ya que esto rompería toda la mecánica principal de la AI
        if (tempObj == null)
        {
            // Only logged; null is still returned.
            Debug.LogError("No debería llegar hata aquí, pero si esto ocurre es posible que sea porque el pj ha muerto durante el turno enemigo");
        }

        //Devuelvo el objetivo.
        return tempObj;
    }

    //Comprobación del número de tiles a evaluar en función del número de mechasvivas y los edificios del VIP
    protected virtual List<TileBehaviour> GetObjectiveTiles(Characters.Enemies.EnemyBehaviour enemy)
    {
        // The order in which groups are added sets the insertion order that the roulette fallback
        // relies on.
        List<TileBehaviour> targetTiles = new List<TileBehaviour>();

        //Comprobación de si tiene que comprobar objetivos de mechas...
        if (shouldTargetMechas)
        {
            //Hago una copia de la lista de personajes activos en ejecución para comprobar las mechas ahí y lo guardo en una lista de tilebehaviours para comprobar si está en alguna de ellas luego
            List<IDamageable> currActiveMechas = new List<IDamageable>(enemy.currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel);
            for (int i = 0; i < currActiveMechas.Count; i++)
            {
                targetTiles.Add(currActiveMechas[i].GetTileBehaviour());
            }

            //Añado las torretas del jugador a la lista para que también puedan ser objetivo
            for (int i = 0; i < enemy.currentLevelReferences.currentEnemyControl.MyEntity.activePlayerTurretsInLevel.Count; i++)
            {
                // Player turrets are considered only together with mechas, under
                // shouldTargetMechas.
                targetTiles.Add(enemy.currentLevelReferences.currentEnemyControl.MyEntity.activePlayerTurretsInLevel[i].GetTileBehaviour());
            }
        }

        //Comprobación de si tiene que comprobar objetivos de edificación...
        if (shouldTargetObjectives)
        {
            //Creo una lista con los objetivos del nivel... pero sólo si se defiende alguno.
            if (enemy.currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            {
                //Hago una copia de la lista de objetivos activos del nivel actual, para que la IA pueda comprobarla en caso de ser necesario.
                List<IDamageable> currLevelObj = new List<IDamageable>(enemy.currentLevelReferences.currentLevelManager.MyEntity.levelObjectives);
                // Objectives count only on Defend levels, even when shouldTargetObjectives is set.
                for (int i = 0; i < currLevelObj.Count; i++)
                {
                    targetTiles.Add(currLevelObj[i].GetTileBehaviour());
                }
            }
        }

        //Comprobación de si tiene que comprobar objetivos de enemigos...
        if (shouldTargetEnemies)
        {
            //Hago una copia de la lista de enemigos activos en ejecución y guardo sus casillas en la lista de tilebehaviours
            List<IDamageable> currActiveEnemies = new List<IDamageable>(enemy.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel);
            for (int i = 0; i < currActiveEnemies.Count; i++)
            {
                //No puede marcarse él mismo, ni se ataca a si mismo así que elimino la casilla y el pj de la lista de movimientos posibles.
                if (currActiveEnemies[i] != enemy)
                {
                    // The acting enemy is excluded by reference comparison.
                    targetTiles.Add(currActiveEnemies[i].GetTileBehaviour());
                }
            }
        }

        return targetTiles;
    }

    //Método que en caso de ser redefinido de un peso extra a una casilla/objetivo concreto por características del jefe o personaje.
    protected virtual int GetCharactersForWeight(IDamageable _objBehaviour, Characters.Enemies.EnemyBehaviour _myself)
    {
        // Hook for subclasses. Returning 0 keeps the full 15-point character term in
        // EnemyWeightsDecisionPoints; each counted character lowers it by 5.
        return 0;
    }

    protected virtual int GetLifePoints(IDamageable _objBehaviour, Characters.Enemies.EnemyBehaviour _myself)
    {
        // Hook for subclasses. Each point returned adds 0.5 to the weight, which makes the target
        // less likely.
        return 0;
    }

    /*********************************
    * Detección de mechas y ataque   *
    *********************************/

    //Compruebo si la AI detecta mechas para atacarlas o no, sigue que en modo bot replica a la estructura de la AI normal para usar los mismos métodos.
    public virtual bool DoIDetectAndObjective(Characters.EnemyEntity _enemyEntity, Characters.Enemies.EnemyBehaviour enemyBehaviour, LevelReferences _currentLevelReferences)
    {
        //Si el enemigo ha sido dañado o ya estaba alertado... automáticamente ve al objetivo.
        if (_enemyEntity.CurrentHealth < _enemyEntity.MaxHealth || _enemyEntity.haveIBeenAlerted)
        {
            // Alert is sticky: once damaged or alerted, this enemy keeps targeting from then on.
            _enemyEntity.haveIBeenAlerted = true;
            return true;
        }

        //Aquí me declaro dos listas, una de los IDamageables y otra de tiles
        List<IDamageable> targetObjs = new List<IDamageable>();
        List<TileBehaviour> targetTiles = new List<TileBehaviour>();

        //Guardo en targetObjs la lista de mechas y en el target Tiles la lista de sus casillas
        targetObjs.AddRange(_currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel);

        //Compruebo si la misión es la de defender o la de destruir al jefe
        if (_currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend || _currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.DestroyBoss)
        {
            //En caso de que el objetivo sea la defensa añado los objetivos a la lista
            if (_currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            {
                //Añado los objetivos del nivel a la lista
                targetObjs.AddRange(_currentLevelReferences.currentLevelManager.MyEntity.levelObjectives);
            }

            // Defend and DestroyBoss levels always count as detected, whatever the distance.
            return true;
        }

        //En caso de que no sea ninguna de esas misiones...
        //Calculo el rango de alerta del enemigo sumándole el número de turnos ejecutados para saber qué casillas tengo que chequear
        int alertRangeToCheck = _enemyEntity.alertRange + _currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns;
        List<TileBehaviour> tilesInEnemyRange = new List<TileBehaviour>(_currentLevelReferences.currentTileManager.myEntity.CalculateTilesInRhombus(enemyBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile, alertRangeToCheck, false, false, true, false));

        //Extraigo la posición de la lista de mechas de la lista targetObjs y la guardo en targetTiles
        for (int i = 0; i < targetObjs.Count; i++)
        {
            // On this path only mechas are in targetObjs, so objectives and turrets never trigger
            // detection here.
            targetTiles.Add(targetObjs[i].GetTileBehaviour());
        }

        //Con un foreach compruebo cada tile si están en la lista de casillas que hay en el rango del enemigo, en caso de ser así -si hay un objetivo- devuelvo true.
        for (int j = 0; j < targetTiles.Count; j++)
        {
            if (tilesInEnemyRange.Contains(targetTiles[j]))
            {
                return true;
            }
        }

        return false;
    }

    //Compruebo si un pj enemigo puede atacar o no desde el turno
    public virtual bool CanIAttack(Characters.EnemyEntity _enemyEntity, Characters.Enemies.EnemyBehaviour enemyBehaviour)
    {
        // A charged attack waiting in standby can always be fired, with no range check. Past this
        // point objectiveChosen must be non-null, because its tile is read below.
        if (_enemyEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
        {
            return true;
        }
        
        //Compruebo si le quedan ataques este turno y si el objetivo tiene casillas de efecto posibles
        if (_enemyEntity.myLogicAi.currentTurnEnemyMovementAttackRanges.numberOfAttacks > _enemyEntity.myLogicAi.numberOfAttacksThisTurn && enemyBehaviour.GetActiveModuleTilesEffectPosition(_enemyEntity.objectiveChosen.GetTileBehaviour()).Count != 0)
        {
            //Aquí compruebo si alguna de mis casillas en la que puedo situar mi efecto tiene mi objetivo
            List<TileBehaviour> currAttackableTiles = new List<TileBehaviour>(enemyBehaviour.GetActiveModuleTilesRangePositions());

            //En caso de ser así puedo atacarlo
            if (currAttackableTiles != null && currAttackableTiles.Count > 0)
            {
                // Attack is allowed only if the chosen objective stands on one of the tiles the
                // active module can reach.
                for (int i = 0; i < currAttackableTiles.Count; i++)
                {
                    for (int j = 0; j < currAttackableTiles[i].myEntity.damageableElementsInTile.Count; j++)
                    {
                        if (currAttackableTiles[i].myEntity.damageableElementsInTile[j] == _enemyEntity.objectiveChosen)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    //Lanzo el ataque del pj enemigo contra el objetivo elegido
    public virtual void Attack(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen) 
    {
        //Comprobación y actualización de las estadísticas del personaje en curso...
        _enEntity.haveIMovedThisTurn = true;
        // The enemy is marked as moved and the attack is counted when it is queued, not when it
        // resolves.
        numberOfAttacksThisTurn++;

        //Guardo la posición a atacar y encolo el comando de ataque.
        positionToAttack = _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates();
        // The target's coordinates are fixed at queue time, and the command attacks that tile.
        Characters.CommandAttack newCommandAttack = new Characters.CommandAttack(0, _enBehaviour, positionToAttack);
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(newCommandAttack);
    }

    //Función que trata el enfriamiento del personaje/mecha enemigo.
    public void CoolDown(Characters.Enemies.EnemyBehaviour _enBehaviour)
    {
        //Si el pj tiene calor acumulado pondré un nuevo comando para "enfriar por convección"
        if (_enBehaviour.MyCharacterEntity.CurrentHeat > 0)
        {
            // Cooling is queued only when heat is above zero, by HeatLostPerTurn.
            _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new Modules.Commands.RemoveHeatToCharacterCommand(0, _enBehaviour, _enBehaviour.MyCharacterEntity.HeatLostPerTurn));
        }
    }

    /*************************************************
    * Función de movimiento para búsqueda de objetivo*
    *************************************************/
    //En principio lo escribo para poder ser usado directamente en los bosses antes de su ataque principal sin que le pongan un wait desde la yuxtaposición
    public virtual void Move(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        // When the flag is set, BasicMove also charges action points per tile moved.
        GenericFunctionalityAI.BasicMove(_enEntity, _enBehaviour, _isBossToRemoveApWithMovement);
    }

    //Método para actualizar el estado del boss a muerto -previa matanza- ... un método vacío que sólo se sobrecarga en el caso de los jefes.
    public virtual void KillBoss(Characters.Enemies.EnemyBehaviour _enBehaviour)
    {

    }

    /*************************************************
    * Método de finalización de turno del personaje *
    *************************************************/
    //Método para finalizar el turno de la AI... Me resuelve también el tema del cool down y el paso al siguiente enemigo.
    public virtual void EndCharacterTurnControl(Characters.Enemies.EnemyBehaviour _enBehaviour)
    {
        //Indico al enemigo que ha terminado su turno
        _enBehaviour.myEnemyEntity.hasEndedTheTurn = true;

        _enBehaviour.CheckIfInGameCanvasHasToAppear(false);

        //Reseteo los puntos de acción del personaje...
        _enBehaviour.MyCharacterEntity.ResetActionPoints();

        //Reset zoom cámara...
        _enBehaviour.currentLevelReferences.currentCameraBehaviour.ResetZoom();

        //Proceso de estado de efectos
        if (_enBehaviour.MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Count > 0)
        {
            // Effects run from a copy of the dictionary values, so OnEndTurn can add or remove
            // effects without breaking the loop.
            List<CharacterEffectState> effectsToExecute = new List<CharacterEffectState>(_enBehaviour.MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Values);

            for (int i = 0; i < effectsToExecute.Count; i++)
            {
                effectsToExecute[i].OnEndTurn();
            }
        }

        //Enfrío al enemigo
        CoolDown(_enBehaviour);

        //Añado el paso al siguiente enemigo en la cola de comandos.
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandNextEnemyInLine(0f, _enBehaviour.currentLevelReferences.currentEnemyControl));
    }
}
