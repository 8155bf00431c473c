/*
 * Runs the enemy phase of a level. Init copies the level's spawned enemies and player turrets into
 * its entity, and StartEnemyTurn snapshots all of them in orderInTurn order. Each NextEnemyInLine
 * call then starts the next actor's turn one frame later. Once the snapshot is exhausted, it
 * queues the player's turn on the level manager, provided mechas remain.
 */
using System.Collections;
using System.Collections.Generic;
using Characters.Enemies;
using UnityEngine;

public class EnemyControllerManager : MonoBehaviour
{
    private LevelReferences currentLevelReferences;
    public EnemyControllerManagerEntity MyEntity;
    public void Init(EnemyControllerManagerEntity newEntity, LevelReferences newCurrentLevelReferences)
    {
        MyEntity = newEntity;
        currentLevelReferences = newCurrentLevelReferences;

        // These are copies, so later removals from these lists leave the tile manager's lists
        // unchanged.
        MyEntity.activeEnemiesInLevel = new List<EnemyBehaviour>(currentLevelReferences.currentTileManager.myEntity.allEnemiesCreated);
        MyEntity.activePlayerTurretsInLevel = new List<EnemyBehaviour>(currentLevelReferences.currentTileManager.myEntity.allPlayerTurretsCreated);

        //contract
        if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("upg_initialRandomStunt"))
        {
            // Integer Random.Range excludes its upper bound, which gives an index in [0, Count);
            // this path expects at least one enemy.
            int RandomIndex = Random.Range(0, MyEntity.activeEnemiesInLevel.Count);
            EnemyBehaviour RandomEnemy = MyEntity.activeEnemiesInLevel[RandomIndex];
            RandomEnemy.AddCharacterEffect(new Characters.CharacterRootedState(0, RandomEnemy));
        }
    }

    public void StartEnemyTurn()
    {
        MyEntity.currentEnemyTurn = 0;
        SetEnemiesToActInCurrentTurn();
        NextEnemyInLine();
    }

    void SetEnemiesToActInCurrentTurn()
    {
        List<EnemyBehaviour> _sortedListTurnOrder = new List<EnemyBehaviour>(MyEntity.activeEnemiesInLevel);
        _sortedListTurnOrder.AddRange(MyEntity.activePlayerTurretsInLevel);

        // A lower orderInTurn acts first; List.Sort is unstable, so actors with equal values have
        // no fixed order.
        _sortedListTurnOrder.Sort((x, y) => x.myEnemyEntity.orderInTurn.CompareTo(y.myEnemyEntity.orderInTurn));

        // The array snapshot fixes who acts this turn, even if the active lists change mid-turn.
        MyEntity.allEnemiesAtTheStartOfTheTurn = _sortedListTurnOrder.ToArray();
    }

    public void NextEnemyInLine()
    {
        StartCoroutine(NextEnemyInLineCoroutine());
    }

    IEnumerator NextEnemyInLineCoroutine()
    {
        if (MyEntity.currentEnemyTurn < MyEntity.allEnemiesAtTheStartOfTheTurn.Length)
        {
            yield return new WaitForEndOfFrame();
            EnemyBehaviour CurrentEnemyInTurn = MyEntity.allEnemiesAtTheStartOfTheTurn[MyEntity.currentEnemyTurn];
            MyEntity.currentEnemyTurn++;
            CurrentEnemyInTurn.StartCharacterTurnControl();
        }
        else if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count > 0)
        {
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandStartPlayerTurn(0, currentLevelReferences.currentLevelManager)); ;
        }
    }
}
