/*
 * Names the four states an enemy's AI can be in.
 */
namespace Characters
{
    public enum EnemyAIStates
    {
        Idle, 
        Patrolling, 
        MovingToTarget, 
        Attacking,
    }
}
