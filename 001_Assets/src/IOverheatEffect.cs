/*
 * Gives the commands an overheated effect runs for the given enemy.
 */
using System.Collections.Generic;
using Characters.Enemies;

public interface IOverheatEffect
{
	List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy);
}
