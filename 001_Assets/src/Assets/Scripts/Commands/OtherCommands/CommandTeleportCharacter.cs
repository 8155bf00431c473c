/*
 * Moves the attacker straight to a tile with no animation, then clears the player's tile
 * highlights, rebuilds the movement and range highlights when a character is selected, and queues
 * a game-end check; Revert does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using Characters;
using Characters.Enemies;


/*
 * Command to telport the player to a position
 * Generaly command this only in the execute phase because it's hard to make this command reversable
 */
public class TeleportCharacterCommand : Command
{
	private CharacterBehaviour attacker;
	private Vector2Int positionToTeleport;
	private Vector2Int initialPosition;

	public TeleportCharacterCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _positionToTeleport)
		: base(_executeTime)
	{
		attacker = _attacker;
		positionToTeleport = _positionToTeleport;

		initialPosition = attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
	}

	public override void Execute()
	{
		attacker.UpdateCharacterPositionInExecute(positionToTeleport);

		// Highlights computed for the old position are cleared before any are rebuilt.
		attacker.currentLevelReferences.currentPlayerControl.DeleteAllTilesStatus();

		if(attacker.currentLevelReferences.currentPlayerControl.SelectedCharacter != null)
		{
            attacker.currentLevelReferences.currentPlayerControl.UpdateAvailableTilesForMovement();
            attacker.currentLevelReferences.currentPlayerControl.UpdateAvailableTilesInModuleRange();
        }

		// Queued after the move so the game-end check sees the new position.
		attacker.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandDetectIfGameHasEnded(attacker.currentLevelReferences.currentLevelManager));
	}

	public override void Revert()
	{
	}
}
