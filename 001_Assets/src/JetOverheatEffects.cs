/*
 * Builds the overheat command list for this enemy kind, mirroring the charger's sequence but on a
 * circle of radius 1 that includes its interior, with the jet effect. It roots characters in the
 * area instead of dealing damage. Icon creation and tile highlighting wrap the rooting step, and
 * no preview repaint follows.
 */
using Characters.Enemies;
using Modules;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;

public class JetOverheatEffects : IOverheatEffect
{
	private const int TILES_RADIUS = 1;

	private const float cameraVelocity = 5f;

	public List<Command> GetOverheatedEffectsCommands(EnemyBehaviour _overheatedEnemy)
	{
		List<TileBehaviour> tilesList = _overheatedEnemy.currentLevelReferences.currentTileManager.myEntity.CalculateTilesInCircleWithInterior(_overheatedEnemy.myEnemyEntity.currentCharacterInfo.currentTile, 1, false, true, false);
		List<Command> list = new List<Command>();
		list.Add(new CommandMoveCamera(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour, new Vector2Int(Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.x), Mathf.FloorToInt(_overheatedEnemy.currentLevelReferences.currentCameraBehaviour.MyCameraEntity.aimedTilePos.z)), _overheatedEnemy.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), 5f, 2.25f));
		list.Add(new CommandWait(0.1f));
		list.Add(new InstantiateOverheatIconCommand(0f, _overheatedEnemy));
		list.Add(new PaintTilesToAttackEnemiesCommand(0.5f, tilesList, paintTiles: true));
		list.Add(new CommandInstantiateFX(0.25f, _overheatedEnemy.gameObject.transform, RepresentationPool.instance.fx_katapunJet));
		list.Add(new PlaySoundCommand(0f, "rbt_enemy_overheat_sound"));
		// This is the only gameplay effect: characters standing on the computed tiles are rooted,
		// and nothing in this list deals damage.
		list.Add(new SetRootedCharacterInAreaCommand(0f, tilesList));
		list.Add(new PaintTilesToAttackEnemiesCommand(0.5f, tilesList, paintTiles: false));
		list.Add(new DestroyOverheatIconCommand(0f, _overheatedEnemy));
		return list;
	}
}
