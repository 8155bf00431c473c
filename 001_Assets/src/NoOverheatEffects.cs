/*
 * Returns a new empty command list on each call, so overheating queues no commands.
 */
using System.Collections.Generic;
using Characters.Enemies;

public class NoOverheatEffects : IOverheatEffect
{
	public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
		return new List<Command>();
	}
}
