/*
 * Builds the overheat command list for an enemy that damages itself by a fixed share of its
 * maximum health. The camera pans to the enemy, then the icon, effect and sound play. The damage
 * command follows, then the icon is removed, and a final wait closes the list.
 */
using Characters.Enemies;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;

public class TankOverheatEffects : IOverheatEffect
{
    /// <summary>
    /// Divides maximum health to get the self-damage. With a value of 3, a maximum of 90 gives 30
    /// damage.
    /// </summary>
    private const int OVERHEATED_DAMAGE_DIVISOR = 3;
	private const float cameraVelocity = 5f;

    public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
		List<Command> listOfCommandsToReturn = new List<Command>();

		listOfCommandsToReturn.Add(new CommandMoveCamera(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour,
			new Vector2Int(Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.x), Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.z)),
			_overheatedEnemy.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
			cameraVelocity, 2.25f));

		listOfCommandsToReturn.Add(new CommandWait(0.1f));

        listOfCommandsToReturn.Add(new InstantiateOverheatIconCommand(0, _overheatedEnemy));

        listOfCommandsToReturn.Add(new CommandInstantiateFX(0.25f, _overheatedEnemy.gameObject.transform, RepresentationPool.instance.fx_katapunTank));

        listOfCommandsToReturn.Add(new PlaySoundCommand(0f, "rbt_enemy_overheat_sound"));

        // The amount is computed when the list is built, not when the command executes, so a later
        // change to maximum health does not alter it.
        listOfCommandsToReturn.Add(new AddDamageToIDamageableCommand(0, _overheatedEnemy, null, _overheatedEnemy.GetMaxHealth() / OVERHEATED_DAMAGE_DIVISOR));

        listOfCommandsToReturn.Add(new DestroyOverheatIconCommand(0, _overheatedEnemy));

        listOfCommandsToReturn.Add(new CommandWait(0.5f));

        return listOfCommandsToReturn;
	}
}
