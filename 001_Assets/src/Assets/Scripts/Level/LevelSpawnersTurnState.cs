/*
 * Level state in which the spawners act before the enemy turn. OnEnter returns player control to
 * idle with nothing selected, shows the enemy-turn panel and speed buttons, and hides the end-turn
 * button. It then runs PostEnter as a coroutine on the level manager. PostEnter applies the saved
 * enemy-turn speed and has each spawner instantiate enemies in its beacons. It then tops the level
 * up towards its enemy target with new beacons and queues CommandStartEnemyTurn.
 */
using System.Collections;
using UnityEngine;

public class LevelSpawnersTurnState : CompoState
{
    private LevelManager myLevelManager;
    public LevelSpawnersTurnState(int id, LevelManager newLevelManager) : base(id)
    {
        myLevelManager = newLevelManager;
    }

    public override void OnEnter()
    {
        myLevelManager.currentLevelReferences.currentPlayerControl.UnselectCharacter();
        myLevelManager.currentLevelReferences.currentPlayerControl.StartIdleState();
        myLevelManager.currentLevelReferences.currentUIManager.enemyTurnPanel.SetActive(true);
        myLevelManager.currentLevelReferences.currentUIManager.speedButtonsSettings.SetActive(true);
        myLevelManager.currentLevelReferences.currentUIManager.SetEndTurnButton(false);
        myLevelManager.StartCoroutine(PostEnter());
    }


    IEnumerator PostEnter()
    {
        SoundManager.Instance.PlaySound("TurnChange_sound", false);
        yield return new WaitForSeconds(myLevelManager.currentLevelReferences.currentUIManager.timeToFadeOutTurnPanel);

        // Option values 1, 2 and 4 map to normal, double and quadruple speed. Any other value
        // leaves the UI's current speed unchanged before SetCurrentEnemyTurnSpeed applies it.
        if (Backend.IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 1)
        {
            myLevelManager.currentLevelReferences.currentUIManager.currentEnemyTurnSpeed = UIManager.enemyTurnSpeedEnum.NormalSpeed;
        }
        else if (Backend.IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 2)
        {
            myLevelManager.currentLevelReferences.currentUIManager.currentEnemyTurnSpeed = UIManager.enemyTurnSpeedEnum.X2Speed;
        }
        else if (Backend.IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 4)
        {
            myLevelManager.currentLevelReferences.currentUIManager.currentEnemyTurnSpeed = UIManager.enemyTurnSpeedEnum.X4Speed;
        }

        myLevelManager.currentLevelReferences.currentUIManager.SetCurrentEnemyTurnSpeed();
        myLevelManager.currentLevelReferences.currentUIManager.enemyTurnPanel.SetActive(false);
        if (myLevelManager.MyEntity.spawnersInLevel.Count > 0)
        {
            for (int i = 0; i < myLevelManager.MyEntity.spawnersInLevel.Count; i++)
            {
                myLevelManager.MyEntity.spawnersInLevel[i].InstantiateEnemiesInBeacons();
            }
 
            // New beacons are placed only while fewer than numberOfTurns - 1 player turns have
            // run. For example, with 10 turns, spawning stops once 9 have been executed.
            if (myLevelManager.currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns < myLevelManager.currentLevelReferences.currentLevelManager.currentLevelReferences.currentTileManager.myEntity.numberOfTurns - 1)
            {
                int enemiesInBeacons = 0;

                for (int i = 0; i < myLevelManager.currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.spawnersInLevel.Count; i++)
                {
                    enemiesInBeacons += myLevelManager.currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.spawnersInLevel[i].instantiatedBeacons.Count;
                }
                    

                // Enemies already active and those still waiting in beacons both count towards the
                // level's target.
                int currentEnemiesInLevel = myLevelManager.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count + enemiesInBeacons;
                int enemiesForReach = myLevelManager.currentLevelReferences.currentTileManager.myEntity.numberOfEnemiesInThisLevelInstance;

                int enemiesForSpawn = enemiesForReach - currentEnemiesInLevel;

                bool isLateTurn = false;
                int lateTurnReduction = 2;

                // Worked example with integer division: target 12 and current 3 give 9 to spawn.
                // Since 12/3 = 4 > 3, two are held back (7 left) and isLateTurn is set. Since 12/2
                // = 6 > 3, the code adds 12 * Random.Range(10, 30) / 100, which is 1 to 3 because
                // the int upper bound is exclusive. That gives 8 to 10 beacons in total.
                if(currentEnemiesInLevel < enemiesForReach)
                {
                    if(enemiesForReach / 3 > currentEnemiesInLevel)
                    {
                        enemiesForSpawn -= lateTurnReduction;
                        isLateTurn = true;
                    }
                    
                    if (enemiesForReach / 2 > currentEnemiesInLevel)
                        enemiesForSpawn += enemiesForReach * Random.Range(10, 30) / 100;

                    // Clamped so that a small gap minus the reduction never yields a negative
                    // count.
                    if (enemiesForSpawn < 0)
                        enemiesForSpawn = 0;

                    for (int i = 0; i < enemiesForSpawn; i++)
                        myLevelManager.MyEntity.spawnersInLevel[Random.Range(0, myLevelManager.MyEntity.spawnersInLevel.Count)].InstantiateBeacons();

                    // The two enemies held back from beacons are instead spawned directly, each at
                    // a randomly chosen spawner.
                    if(isLateTurn)
                    {
                        for(int i = 0; i < lateTurnReduction; i++)
                        {
                            myLevelManager.MyEntity.spawnersInLevel[Random.Range(0, myLevelManager.MyEntity.spawnersInLevel.Count)].InstantiateEnemiesDirectly();
                        }
                    }
                }     
            }
        }

        // Queued whether or not any spawning happened, so the enemy turn always follows.
        myLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandStartEnemyTurn(0f, myLevelManager));
    }
    public override void Execute()
    {

    }

    /// <summary>
    /// Accepts only states with ID 2 or 3, calling OnExit and then the new state's OnEnter. Any
    /// other request keeps this state.
    /// </summary>
    public override CompoState TryChange(CompoState newState)
    {
        if (newState.myID == 2 || newState.myID == 3)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
}
