/*
 * After one of its actions, picks the enemy's next step. A living enemy that can attack several
 * times attacks again or goes idle, depending on whether its chosen target still has previewed
 * health. A living enemy that cannot ends its turn, and a dead enemy passes control to the next
 * enemy in line.
 */
using Characters.Enemies;
using Modules;

namespace Characters
{
    public class CommandEnemyCheckState : Command
    {
        EnemyBehaviour myEnemyBehaviour;
        public CommandEnemyCheckState(float _executeTime, EnemyBehaviour _currEnemyBehaviour) : base(_executeTime)
        {
            myEnemyBehaviour = _currEnemyBehaviour;

        }

        public override void Execute()
        {
            if (myEnemyBehaviour != null && myEnemyBehaviour.MyCharacterEntity.CurrentHealthPreview > 0)
            {
                if (myEnemyBehaviour.myEnemyEntity.canAttackMultipleTimes)
                {
                    if (myEnemyBehaviour.myEnemyEntity.objectiveChosen.GetHealthPreview() == 0)
                    {
                        // The state returned by TryChange becomes the current state and runs at
                        // once.
                        myEnemyBehaviour.myEnemyEntity.currentEnemyAIState = myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.TryChange(new EnemyIdleState(0, myEnemyBehaviour));
                        myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.Execute();
                    }
                    else
                    {
                        // The new attacking state is created with an execute time of 3.
                        myEnemyBehaviour.myEnemyEntity.currentEnemyAIState = myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.TryChange(new EnemyAttackingState(3, myEnemyBehaviour));
                        myEnemyBehaviour.myEnemyEntity.currentEnemyAIState.Execute();
                    }
                }
                else
                {
                    myEnemyBehaviour.EndCharacterTurnControl();
                }
            }
            else
            {
                myEnemyBehaviour.currentLevelReferences.currentEnemyControl.NextEnemyInLine();
            }
        }

        /// <summary>
        /// Nothing is undone for this command.
        /// </summary>
        public override void Revert()
        {

        }
    }

}   
