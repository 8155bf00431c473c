/*
 * Builds the overheat command list for a boss that takes damage and then becomes invincible, with
 * no tile highlight or area effect. The camera pans to the enemy, the icon appears, and 500 damage
 * is built from the enemy itself. After that, the enemy and the tile it stands on are made
 * invincible, and finally the icon is removed before a closing wait.
 */
using Characters;
using Characters.Enemies;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;

public class Boss3OverheatEffects : IOverheatEffect
{
    private const int OVERHEATED_DAMAGE = 500;
	private const float cameraVelocity = 5f;
    public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
		List<Command> listOfCommandsToReturn = new List<Command>();

		listOfCommandsToReturn.Add(new CommandMoveCamera(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour,
			new Vector2Int(Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.x), Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.z)),
			_overheatedEnemy.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
			cameraVelocity, 2.25f));

		listOfCommandsToReturn.Add(new CommandWait(0.2f));

		listOfCommandsToReturn.Add(new InstantiateOverheatIconCommand(0, _overheatedEnemy));

		// Damage is queued before the invincibility commands, so it comes earlier in the returned
		// order.
		listOfCommandsToReturn.Add(new AddDamageToIDamageableCommand(0.5f, _overheatedEnemy, null, OVERHEATED_DAMAGE));

		listOfCommandsToReturn.Add(new SetInvincibleCommand(0, _overheatedEnemy));

		listOfCommandsToReturn.Add(new PlaySoundCommand(0f, "rbt_enemy_overheat_sound"));

		// The area is a one-tile list holding the tile the enemy stands on when the list is built.
		listOfCommandsToReturn.Add(new SetInvincibleInAreaCommand(0, new List<TileBehaviour>() { _overheatedEnemy.myEnemyEntity.currentCharacterInfo.currentTile }));

		listOfCommandsToReturn.Add(new DestroyOverheatIconCommand(0, _overheatedEnemy));

		listOfCommandsToReturn.Add(new CommandWait(0.5f));

		return listOfCommandsToReturn;
	}
}
