/*
 * Idle step of the enemy AI, state id 0, which runs at the start of each enemy turn. It moves to
 * attacking only when an objective is detected and the logic's `GetObjective` returns a non-null
 * target, stored in `objectiveChosen`. Otherwise it ends the turn.
 */
namespace Characters.Enemies
{
    public class EnemyIdleState : CompoState
    {
        EnemyBehaviour myEnemyBehaviour;

        public EnemyIdleState(int id, EnemyBehaviour newEnemyBehaviour) : base(id)
        {
            myID = id;
            myEnemyBehaviour = newEnemyBehaviour;
        }

        public override void Execute()
        {
            if (myEnemyBehaviour.DoIDetectAnObjective())
            {
                myEnemyBehaviour.myEnemyEntity.objectiveChosen = myEnemyBehaviour.myEnemyEntity.myLogicAi.GetObjective(myEnemyBehaviour);
                if (myEnemyBehaviour.myEnemyEntity.objectiveChosen != null)
                {
                    myEnemyBehaviour.myEnemyEntity.currentEnemyAIState = myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.TryChange(new EnemyAttackingState(3, myEnemyBehaviour));
                    myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.Execute();
                    return;
                }
                myEnemyBehaviour.EndCharacterTurnControl();
                return;
            }
            myEnemyBehaviour.EndCharacterTurnControl();
        }

        public override CompoState TryChange(CompoState newState)
        {
            return newState;
        }
    }
}
