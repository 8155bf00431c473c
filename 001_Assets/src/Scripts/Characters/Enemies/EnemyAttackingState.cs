/*
 * Attacking step of the enemy AI, state id 3. It attacks when the logic allows. Otherwise it moves
 * once if it has not moved this turn and movements remain. With neither option it ends the turn.
 * After the move, `EnemyBehaviour.OnEndMoveState` returns to this state.
 */
using UnityEngine;

namespace Characters.Enemies
{

    public class EnemyAttackingState : CompoState
    {
        EnemyBehaviour myEnemyBehaviour;

        public EnemyAttackingState(int id, EnemyBehaviour newEnemyBehaviour) : base(id)
        {
            myID = id;
            myEnemyBehaviour = newEnemyBehaviour;
        }

        public override void Execute()
        {
            if (myEnemyBehaviour.CanIAttack())
            {
                myEnemyBehaviour.AttackFromLogicAi();
            }
            else if (!myEnemyBehaviour.myEnemyEntity.haveIMovedThisTurn && myEnemyBehaviour.myEnemyEntity.RemainingMovementsInTurn > 0)
            {
                myEnemyBehaviour.myEnemyEntity.currentEnemyAIState = myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.TryChange(new EnemyMovingToTargetState(2, myEnemyBehaviour));
                myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.Execute();
            }
            else
            {
                myEnemyBehaviour.EndCharacterTurnControl();
            }
        }

        /// <summary>
        /// Always accepts the new state.
        /// </summary>
        public override CompoState TryChange(CompoState newState)
        {
            return newState;
        }
    }
}
