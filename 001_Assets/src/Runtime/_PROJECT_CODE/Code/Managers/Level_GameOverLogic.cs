/// <summary>
/// Defines the ways a level can end. Each LevelEndCondition subclass inspects the live level
/// through LevelReferences and reports whether the level is over. Through out parameters, it also
/// reports whether the level was won and gives a fixed description id for losing. Four subclasses
/// end the level as a defeat once the player's executed turns exceed the tile manager's turn limit,
/// while DefendAllObjectives treats that same limit as victory.
/// </summary>
public abstract class LevelEndCondition
{
    /// <summary>
    /// Returns true when the level is over, and victory matters only then; every subclass assigns
    /// both out values on every path.
    /// </summary>
    public abstract bool IsLevelCompleted(out bool victory, out string looseReason, LevelReferences currentLevelReferences);
}

public class AllPlayerUnitsHaveDied : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_death";

    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        victory = false;
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;

        // Victory is always false here: the level ends as a loss only once no mechas remain
        // active.
        if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count > 0)
            return false;

        return true;
    }
}

public class AllEnemyUnitsHaveDied : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_enemies";

    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        victory = true;
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;

        // With numberOfTurns 5, the level still runs after 5 executed turns and ends as a defeat
        // at 6.
        if (currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns > currentLevelReferences.currentTileManager.myEntity.numberOfTurns)
        {
            victory = false;
            return true;
        }

        // Clearing every active enemy counts as a win only while the turn limit has not been
        // exceeded.
        if (currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Count > 0)
            return false;

        return true;
    }
}

public class DestroyAllObjectives : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_objectives";
    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        victory = true;
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;
        if (currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns > currentLevelReferences.currentTileManager.myEntity.numberOfTurns)
        {
            victory = false;
            return true;
        }

        // Victory needs the objectives list to be empty.
        if (currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Count > 0)
            return false;

        return true;
    }
}

public class DefendAllObjectives : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_defend";
    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;
        // This condition is reversed: outlasting the turn limit is the win, and losing every
        // objective first is the defeat.
        if (currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns > currentLevelReferences.currentTileManager.myEntity.numberOfTurns)
        {
            victory = true;
            return true;
        }

        victory = false;

        if (currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Count > 0)
            return false;

        return true;
    }
}

public class FleeObjective : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_escape";

    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        victory = true;
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;

        if (currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns > currentLevelReferences.currentTileManager.myEntity.numberOfTurns)
        {
            victory = false;
            return true;
        }

        int TilesEscaped = 0;
        // Counts the flee tiles that hold a mecha and ends with victory as soon as that count
        // reaches the number of active mechas; for example, 3 active mechas with 2 on flee tiles
        // keeps the level running.
        for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.tilesToFlee.Count; i++)
        {
            TileBehaviour currentCheckingTileToFlee = currentLevelReferences.currentLevelManager.MyEntity.tilesToFlee[i];
            if (currentCheckingTileToFlee.myEntity.CharacterInTile != null && currentCheckingTileToFlee.myEntity.CharacterInTile is Characters.Mechas.MechaBehaviour)
            {
                TilesEscaped++;
                if (TilesEscaped >= currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count)
                    return true;
            }
        }

        return false;
    }
}

public class DestroyBoss : LevelEndCondition
{
    const string ON_LOOSE_DESCRIPTION_ID = "loosecondition_boss";

    public override bool IsLevelCompleted(out bool victory, out string _ON_LOOSE_DESCRIPTION_ID, LevelReferences currentLevelReferences)
    {
        victory = true;
        _ON_LOOSE_DESCRIPTION_ID = ON_LOOSE_DESCRIPTION_ID;

        if (currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns > currentLevelReferences.currentTileManager.myEntity.numberOfTurns)
        {
            victory = false;
            return true;
        }

        // The boss flag alone decides victory, as long as the turn limit has not been passed.
        if (!currentLevelReferences.currentLevelManager.MyEntity.isBossDead)
            return false;

        return true;
    }
}
