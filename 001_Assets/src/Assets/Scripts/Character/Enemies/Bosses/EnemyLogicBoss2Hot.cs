/*
 * Runs the other boss of the pair, with three weapons in the same order in both lists: 0 and 1 are
 * regular attacks tried in turn, and 2 is the charged attack. Its second phase starts when the
 * partner's KillBoss sets otherBossIsDead; it refills health, plays a transition and removes
 * invincibility. The equipped weapon works as a cursor: CanIAttack and Attack move it from 0 to 1.
 * GetObjective and EndCharacterTurnControl put it back on weapon 0.
 */
using Characters;
using Characters.Enemies;
using Modules;
using Modules.Enemies;
using System.Collections.Generic;
using UnityEngine;

public class EnemyLogicBoss2Hot : EnemyAbstractLogicAi
{
    #region Private Variables
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;
    /// <summary>
    /// Once true, GetWeaponList returns the upgraded list, so every index lookup changes weapon at
    /// once.
    /// </summary>
    public bool secondPhaseInit;
    private List<AttackModuleEntity> weaponBossList;
    private List<AttackModuleEntity> weaponBossListUpgraded;

    #endregion
    private List<AttackModuleEntity> GetWeaponList()
    {
        if (secondPhaseInit) return weaponBossListUpgraded;

        return weaponBossList;
    }

    #region Constructors
    public EnemyLogicBoss2Hot() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {
        weaponBossList = new List<AttackModuleEntity>()
        {
            Boss2HotBarrageWeaponEntity.New(),
            Boss2HotFlamethrowerWeaponEntity.New(),
            Boss2HotNovaWeaponEntity.New()
        };

        weaponBossListUpgraded = new List<AttackModuleEntity>()
        {
            Boss2HotBarrageUpgradedWeaponEntity.New(),
            Boss2HotFlamethrowerUpgradedWeaponEntity.New(),
            Boss2HotNovaUpgradedWeaponEntity.New()
        };
        // The inherited flag is set to false for this boss only; the other two boss classes leave
        // it untouched.
        isBossLifeBarFirst = false;
    }
    #endregion

    public override void Move(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        // No weapon is equipped here, so movement uses whatever is equipped; the last
        // EndCharacterTurnControl left weapon 0.
        GenericFunctionalityAI.MoveWithWeaponInLine(_enEntity, _enBehaviour, true);
    }
    public override IDamageable GetObjective(EnemyBehaviour enemy)
    {
        if (enemy.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
        {
            // The charged weapon is index 2 in this boss's lists, and it comes from the list in
            // use before any phase switch below.
            enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[2];
            GenericFunctionalityAI.FullAttackCharged(enemy.myEnemyEntity, enemy, enemy.myEnemyEntity.objectiveChosen, false);
        }

        // The trigger is the partner's death, flagged in the partner's KillBoss; this boss's own
        // health plays no part.
        if ((otherBossIsDead) && !secondPhaseInit)
        {
            Debug.Log("Second phase");
            // Health is refilled to the maximum, so the surviving boss begins its second phase at
            // full health.
            enemy.myEnemyEntity.CurrentHealth = enemy.myEnemyEntity.MaxHealth;
            enemy.myEnemyEntity.characterName = "EN_Boss2ColdV2_name";
			enemy.RefreshUI();

            List<Command> commandList = new List<Command>
                {
                    new CommandStartCameraStateFollowingGameObject(0, enemy.currentLevelReferences.currentCameraBehaviour, enemy.gameObject, 1.5f),
                    new PlayAnimationCommand(2, enemy, "changephase"),
                    new CommandInstantiateFX(1, enemy.transform, RepresentationPool.instance.fx_boss2HotChangePhase, true),
                    new CommandWait(2),
                    new PlayAnimationCommand(0, enemy, "idle")
                };
            enemy.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(commandList);

            secondPhaseInit = true;

            enemy.DeleteCharacterInvincibility();
        }

        enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0];

        return base.GetObjective(enemy);
    }
    public override bool CanIAttack(EnemyEntity _enemyEntity, EnemyBehaviour _enemyBehaviour)
    {

        // Weapon 0 is tested, then weapon 1 after a miss; any other weapon returns false, so at
        // most two tests run despite the 21-pass bound.
        for (int j = 0; j <= 20; j++)
        {
            if (_enemyBehaviour.GetActiveModuleTilesEffectPosition(_enemyEntity.objectiveChosen.GetTileBehaviour()).Count != 0)
            {
                List<TileBehaviour> tmpList = new List<TileBehaviour>(_enemyBehaviour.GetActiveModuleTilesRangePositions());
                if (tmpList != null && tmpList.Count > 0)
                {
                    for (int i = 0; i < tmpList.Count; i++)
                    {
                        for (int k = 0; k < tmpList[i].myEntity.damageableElementsInTile.Count; k++)
                        {
                            if (tmpList[i].myEntity.damageableElementsInTile[k] == _enemyEntity.objectiveChosen)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            if (_enemyEntity.equippedWeaponEntity == GetWeaponList()[0])
            {
                _enemyEntity.equippedWeaponEntity = GetWeaponList()[1];
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public override void Attack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        positionToAttack = _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates();
        CommandAttack _ce = new CommandAttack(0, _enBehaviour, positionToAttack);
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(_ce);
		_enEntity.haveIMovedThisTurn = true;
        // The cursor moves forward after the attack is queued, so a later CanIAttack in the same
        // turn starts with weapon 1.
        if (_enEntity.equippedWeaponEntity == GetWeaponList()[0])
        {
            _enEntity.equippedWeaponEntity = GetWeaponList()[1];
        }

        // Checked after the cursor moves, so only the charged weapon 2 keeps action points.
        if (_enEntity.equippedWeaponEntity != GetWeaponList()[2]) _enEntity.AttackRemoveActionPoints();


    }

    public override void EndCharacterTurnControl(EnemyBehaviour _enBehaviour)
    {
        // Values 51 to 100 from the integer range 0 to 100 pass, about 49.5 percent, and only when
        // no charged attack is already waiting.
        if (_enBehaviour.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count == 0 && Random.Range(0, 101) > 50)
        {
            _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[2];
            GenericFunctionalityAI.FullAttackCharged(_enBehaviour.myEnemyEntity, _enBehaviour, _enBehaviour.myEnemyEntity.objectiveChosen,true);
        }

        // Resetting the cursor makes the next turn's weapon search and movement start from weapon
        // 0.
        _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0];

        base.EndCharacterTurnControl(_enBehaviour);
    }

    public override void KillBoss(EnemyBehaviour _enBehaviour)
    {
        // Every other active enemy that carries a BossBehaviour component is told its partner has
        // died.
        foreach (EnemyBehaviour tmpEnemyBehaviour in _enBehaviour.currentLevelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel)
        { 
            if (tmpEnemyBehaviour != _enBehaviour) // Si es otro boss debo referenciarle que ya está muerto para que empiece a pelear en segunda fase.
			{
				if (tmpEnemyBehaviour.GetComponent<BossBehaviour>())
				{
					tmpEnemyBehaviour.myEnemyEntity.myLogicAi.otherBossIsDead = true;
				}
			}
        }

        // Only the second boss of the pair to die finds this flag set, so the level's boss is
        // marked dead only after both are gone.
        if (otherBossIsDead)
        {
            _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.isBossDead = true;
            _enBehaviour.currentLevelReferences.currentLevelManager.DetectIfGameHasEnded();
        }
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicBoss2Hot();
    }

}
