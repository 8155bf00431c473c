/*
 * Patrolling state that also uses id 3. When an objective is detected it switches to a new
 * attacking state and executes it at once. Otherwise it calls `DoPatroll`, which returns false and
 * changes nothing.
 */
using UnityEngine;

namespace Characters.Enemies
{
    public class EnemyPatrollingState : CompoState
    {
        EnemyBehaviour myEnemyBehaviour;

        public EnemyPatrollingState(int id, EnemyBehaviour newEnemyBehaviour) : base(id)
        {
            myID = id;
            myEnemyBehaviour = newEnemyBehaviour;

        }

        public override void Execute()
        {
            if (myEnemyBehaviour.DoIDetectAnObjective())
            {
                myEnemyBehaviour.myEnemyEntity.currentEnemyAIState = myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.TryChange(new EnemyAttackingState(3, myEnemyBehaviour));
                myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.Execute();
            }
            else
            {
                DoPatroll();
            }
        }

        public override CompoState TryChange(CompoState newState)
        {
            return newState;

        }

        public bool DoPatroll()
        {
            return false;
        }
    }

}
