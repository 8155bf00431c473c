/*
 * Builds the overheat command list for an enemy that sets fire on the tiles within radius 1 of its
 * current tile. The camera pans to the enemy, the icon and attack highlight appear, and then the
 * effect and sound play. Fire is placed on the area, the highlight and icon are cleared, and the
 * preview paint is restored. The tile list is fixed when the list is built.
 */
using Characters.Enemies;
using System.Collections.Generic;
using UnityEngine;

public class ScorpionOverheatEffects : IOverheatEffect
{
    private const int TILES_RADIUS = 1;
	private const float cameraVelocity = 5f;

	public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
        List<TileBehaviour> myTilesToPaint = _overheatedEnemy.currentLevelReferences.currentTileManager.myEntity
           .CalculateTilesInCircleWithInterior(_overheatedEnemy.myEnemyEntity.currentCharacterInfo.currentTile, TILES_RADIUS);

        List<Command> listOfCommandsToReturn = new List<Command>();

		listOfCommandsToReturn.Add(new CommandMoveCamera(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour,
			new Vector2Int(Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.x), Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.z)),
			_overheatedEnemy.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
			cameraVelocity, 2.25f));

		// Its 0.1 wait after the pan is shorter than the 0.2 the boss lists use.
		listOfCommandsToReturn.Add(new CommandWait(0.1f));

        listOfCommandsToReturn.Add(new InstantiateOverheatIconCommand(0, _overheatedEnemy));

        listOfCommandsToReturn.Add(new PaintTilesToAttackEnemiesCommand(0.5f, myTilesToPaint, true));

        listOfCommandsToReturn.Add(new CommandInstantiateFX(0.25f, _overheatedEnemy.gameObject.transform, RepresentationPool.instance.fx_katapunScorpion));

        listOfCommandsToReturn.Add(new PlaySoundCommand(0f, "rbt_enemy_overheat_sound"));

        // Fire is placed on the area, but no damage command is queued, unlike
        // Boss1OverheatEffects.
        listOfCommandsToReturn.Add(new SetFireTilesCommands(0, myTilesToPaint));

        listOfCommandsToReturn.Add(new PaintTilesToAttackEnemiesCommand(0.5f, myTilesToPaint, false));

        listOfCommandsToReturn.Add(new DestroyOverheatIconCommand(0, _overheatedEnemy));

        listOfCommandsToReturn.Add(new PaintTilesToPreviewAttackCommand(0, myTilesToPaint));

        return listOfCommandsToReturn;
	}
}
