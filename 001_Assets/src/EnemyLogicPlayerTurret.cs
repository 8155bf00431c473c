/*
 * Turret AI that targets only enemies. Its objective tiles are the tiles in the current weapon's
 * range that hold a character listed among the level's active enemies.
 */
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using System.Collections.Generic;
using UnityEngine;

public class EnemyLogicPlayerTurret : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = true;
    private const bool SHOULD_TARGET_MECHAS = false;
    private const bool SHOULD_TARGET_OBJECTIVES = false;
    public EnemyLogicPlayerTurret() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {
    }

    protected override List<TileBehaviour> GetObjectiveTiles(EnemyBehaviour enemy)
    {
        // Marks the turret as already moved before it chooses targets.
        enemy.myEnemyEntity.haveIMovedThisTurn = true;
        var list = new List<TileBehaviour>();
        
        List<TileBehaviour> inRangeOfWeapon =
            new List<TileBehaviour>(enemy.GetActiveModuleTilesRangePositions());

        if (inRangeOfWeapon.Count > 0)
        {
            for (int i = 0; i < inRangeOfWeapon.Count; i++)
            {
                // The cast drops characters that are not EnemyBehaviour, and Contains drops
                // enemies missing from the active list. A tile failing either test is skipped.
                if (inRangeOfWeapon[i].myEntity.CharacterInTile as EnemyBehaviour != null && enemy.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Contains(inRangeOfWeapon[i].myEntity.CharacterInTile as EnemyBehaviour))
                {
                    list.Add(inRangeOfWeapon[i]);
                }
            }
        }
        
        return list;
    }
    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicPlayerTurret();
    }
}
