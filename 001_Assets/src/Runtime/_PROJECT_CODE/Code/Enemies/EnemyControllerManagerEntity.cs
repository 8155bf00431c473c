/*
 * Holds the enemy-turn state: the live enemy and turret lists, this turn's sorted actor snapshot
 * and the next index.
 */
using System.Collections.Generic;
using Characters.Enemies;

public class EnemyControllerManagerEntity
{
    public List<EnemyBehaviour> activeEnemiesInLevel;
    public List<EnemyBehaviour> activePlayerTurretsInLevel;
    public int currentEnemyTurn;
    public int currentPlayerTurretTurn;


    public EnemyBehaviour[] allEnemiesAtTheStartOfTheTurn;
}
