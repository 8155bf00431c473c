/*
 * Mortar turret AI: it targets only mechas (flags enemies false, mechas true, objectives false),
 * marks the enemy as moved each time objective tiles are gathered, keeps range tiles whose
 * occupant is an active mecha, and replaces the attack with a charged full attack.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyLogicMorterTurret : EnemyAbstractLogicAi
{
	private const bool SHOULD_TARGET_ENEMIES = false;

	private const bool SHOULD_TARGET_MECHAS = true;

	private const bool SHOULD_TARGET_OBJECTIVES = false;

	public EnemyLogicMorterTurret() : base(false, true, false)
	{
	}

	public override void Attack(Characters.EnemyEntity _enEntity, Characters.Enemies.EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
	{
		// Hands the whole attack to GenericFunctionalityAI.FullAttackCharged with its last
		// argument true, unlike the basic and flamethrower turret logics, which keep the inherited
		// Attack.
		GenericFunctionalityAI.FullAttackCharged(_enEntity, _enBehaviour, _objectiveChosen, true);
	}

	protected override List<TileBehaviour> GetObjectiveTiles(Characters.Enemies.EnemyBehaviour enemy)
	{
		// Set before filtering, so the flag is true even when no target is in range.
		enemy.myEnemyEntity.haveIMovedThisTurn = true;
		List<TileBehaviour> list = new List<TileBehaviour>();
		List<TileBehaviour> list2 = new List<TileBehaviour>(enemy.GetActiveModuleTilesRangePositions());
		if (list2.Count > 0)
		{
			for (int i = 0; i < list2.Count; i++)
			{
				// A tile counts only if its occupant casts to MechaBehaviour and appears in the
				// level's activeMechasInLevel.
				if (list2[i].myEntity.CharacterInTile as Characters.Mechas.MechaBehaviour != null && enemy.currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Contains(list2[i].myEntity.CharacterInTile as Characters.Mechas.MechaBehaviour))
				{
					list.Add(list2[i]);
				}
			}
		}
		// Empty when no tile in range holds an active mecha.
		return list;
	}

	public override EnemyAbstractLogicAi NewInstance()
	{
		return new EnemyLogicMorterTurret();
	}
}
