// Command that hands the enemy turn to the next enemy once the current one has finished its commands
public class CommandNextEnemyInLine : Command
{
    private EnemyControllerManager enemyControllerManager;

    public CommandNextEnemyInLine(float _executeTime, EnemyControllerManager _enemyControllerManager) : base(_executeTime)
    {
        enemyControllerManager = _enemyControllerManager;
    }

    public override void Execute()
    {
        enemyControllerManager.NextEnemyInLine();
    }

    public override void Revert()
    {
    }
}
