/*
 * Builds the overheat command list for a boss variant that freezes a radius-3 area. The area is
 * computed from the enemy's tile once, when the list is built. The camera pans to the enemy, then
 * the icon and highlight appear and an animation, effect, damage, sound and screen shake follow.
 * Ice is then set on the area, the highlight and icon are cleared, and after a final wait the
 * preview paint is restored.
 */
using Characters;
using Characters.Enemies;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;

public class Boss2ColdOverheatEffects : IOverheatEffect
{
    private const int RADIUS = 3;
    private const int OVERHEATED_DAMAGE = 500;
	private const float cameraVelocity = 5f;

    public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
        List<TileBehaviour> myTilesToPaint = _overheatedEnemy.currentLevelReferences.currentTileManager.myEntity
            .CalculateTilesInCircleWithInterior(_overheatedEnemy.myEnemyEntity.currentCharacterInfo.currentTile, RADIUS, false, true, false);

        List<Command> listOfCommandsToReturn = new List<Command>();

		listOfCommandsToReturn.Add(new CommandMoveCamera(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour,
			new Vector2Int(Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.x), Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.z)),
			_overheatedEnemy.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
			cameraVelocity, 2.25f));

		listOfCommandsToReturn.Add(new CommandWait(0.2f));

        listOfCommandsToReturn.Add(new InstantiateOverheatIconCommand(0, _overheatedEnemy));
        listOfCommandsToReturn.Add(new PaintTilesToAttackEnemiesCommand(0.5f, myTilesToPaint, true));
        listOfCommandsToReturn.Add(new PlayAnimationCommand(0.5f, _overheatedEnemy, "heateater"));
		listOfCommandsToReturn.Add(new CommandInstantiateFX(0.75f, _overheatedEnemy.gameObject.transform, RepresentationPool.instance.fx_katapunBoss2HOT));
        // Damage is built from the overheated enemy with a null second argument, rather than from
        // the tile list as in Boss1OverheatEffects.
        listOfCommandsToReturn.Add(new AddDamageToIDamageableCommand(0.5f, _overheatedEnemy, null, OVERHEATED_DAMAGE));
        listOfCommandsToReturn.Add(new PlaySoundCommand(0f, "rbt_enemy_overheat_sound"));
        listOfCommandsToReturn.Add(new CommandScreenShake(0f, 1f, 0.3f, 60f, true, _overheatedEnemy.currentLevelReferences.currentCameraBehaviour));
        // Ice is placed on the same tile list that was highlighted.
        listOfCommandsToReturn.Add(new SetIceTilesCommands(0, myTilesToPaint));
        listOfCommandsToReturn.Add(new PaintTilesToAttackEnemiesCommand(0.5f, myTilesToPaint, false));
        listOfCommandsToReturn.Add(new DestroyOverheatIconCommand(0, _overheatedEnemy));

        listOfCommandsToReturn.Add(new CommandWait(0.5f));

        // Preview paint is restored after the closing wait, whereas Boss1OverheatEffects restores
        // it before its wait.
        listOfCommandsToReturn.Add(new PaintTilesToPreviewAttackCommand(0, myTilesToPaint));

        return listOfCommandsToReturn;
	}
}
