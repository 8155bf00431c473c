/*
 * Runs one boss's turn logic: picking a target, checking whether it can be hit, queuing attacks,
 * and preparing a charged attack at turn end on a cooldown. Two weapon lists are kept in the same
 * order, with index 0 as the regular weapon and index 1 as the charged one. The secondPhaseInit
 * flag decides which list every lookup returns. GetObjective flushes any pending charged attack,
 * switches phase once health falls below half, then equips weapon 0 before the base targeting
 * runs. Attack spends action points only for weapon 0, and KillBoss marks the level's boss as
 * dead.
 */
using Characters;
using Characters.Enemies;
using Modules;
using Modules.Enemies;
using System.Collections.Generic;

 public class EnemyLogicBoss1 : EnemyAbstractLogicAi
    { 
        #region Private Variables
        private const bool SHOULD_TARGET_ENEMIES = false;
        private const bool SHOULD_TARGET_MECHAS = true;
        private const bool SHOULD_TARGET_OBJECTIVES = true;
        /// <summary>
        /// Only ever set to true, at the end of the phase switch, so from then on GetWeaponList
        /// returns the upgraded list and every index lookup changes weapon together.
        /// </summary>
        private bool secondPhaseInit;
        /// <summary>
        /// Counts turn ends since the last charged attack; compared against cooldownChargedAttacks
        /// in EndCharacterTurnControl.
        /// </summary>
        private int currentCooldownChargedAttacks = 0;
        private int cooldownChargedAttacks = 1;
        private List<AttackModuleEntity> weaponBossList;
        private List<AttackModuleEntity> weaponBossListUpgraded;
        #endregion
        private List<AttackModuleEntity> GetWeaponList() {
            if (secondPhaseInit) return weaponBossListUpgraded;

            return weaponBossList;
        }
    #region Constructors
    public EnemyLogicBoss1() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {
        weaponBossList = new List<AttackModuleEntity>()
        {
            Boss1CannonWeaponEntity.New(),
            Boss1LaserWeaponEntity.New()
        };

        weaponBossListUpgraded = new List<AttackModuleEntity>()
        {
            Boss1CannonUpgradedWeaponEntity.New(),
            Boss1LaserUpgradedWeaponEntity.New()
        };
    }
    #endregion

    public override void Move(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement) {
        // The caller's flag is ignored and true is always passed to the base movement.
        base.Move(_enEntity, _enBehaviour, true);
    }

        public override IDamageable GetObjective(EnemyBehaviour enemy)
        {
            // A waiting standby command triggers a charged attack with weapon 1, taken from the
            // list in use before any phase switch below, and with false as the last argument where
            // the turn-end call passes true.
            if (enemy.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count > 0) {
                enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[1];
                GenericFunctionalityAI.FullAttackCharged(enemy.myEnemyEntity, enemy, enemy.myEnemyEntity.objectiveChosen, false);
            }

            // Fires once, the first time health drops below half: with MaxHealth 100,
            // CurrentHealth 49 qualifies and 50 does not.
            if (enemy.myEnemyEntity.CurrentHealth < enemy.myEnemyEntity.MaxHealth / 2 && !secondPhaseInit) {
                enemy.myEnemyEntity.characterName = "EN_Boss1V2_name";
                enemy.RefreshUI();

                // Phase-change sequence: the camera follows the boss, the change-phase animation
                // and effect play, a pause follows, and the boss returns to idle.
                List<Command> commandList = new List<Command>
                {
                    new CommandStartCameraStateFollowingGameObject(0, enemy.currentLevelReferences.currentCameraBehaviour, enemy.gameObject, 1.5f),
                    new PlayAnimationCommand(2, enemy, "changephase"),
                    new CommandInstantiateFX(1, enemy.transform, RepresentationPool.instance.fx_boss1ChangePhase, true),
                    new CommandWait(2),
                    new PlayAnimationCommand(0, enemy, "idle"),
                    new CommandWait(0.5f)
                };
                enemy.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(commandList);

                // Set after queuing the sequence, so the equip below already picks the upgraded
                // regular weapon within this same call.
                secondPhaseInit = true;
            } 
                    
            // Weapon 0 is equipped before base targeting runs, so the objective is chosen with the
            // regular weapon equipped.
            enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0]; 
            
            return base.GetObjective(enemy);
        }
    
        public override bool CanIAttack(EnemyEntity _enemyEntity, EnemyBehaviour enemyBehaviour)
        {
            // A pending charged attack counts as an attack regardless of range.
            if (_enemyEntity.currentCharacterInfo.standbyAttackCommand.Count>0) return true;

            // Needs a non-empty effect area around the objective's tile and also the objective
            // itself, matched by reference, among the damageable elements on one of the range
            // tiles.
            if (enemyBehaviour.GetActiveModuleTilesEffectPosition(_enemyEntity.objectiveChosen.GetTileBehaviour()).Count != 0) 
            {
                List<TileBehaviour> tmpList = new List<TileBehaviour>(enemyBehaviour.GetActiveModuleTilesRangePositions());
                if (tmpList != null && tmpList.Count > 0)
                {
                    for (int i = 0; i < tmpList.Count; i++)
                    {
                        for (int j = 0; j < tmpList[i].myEntity.damageableElementsInTile.Count; j++)
                        {
                            if (tmpList[i].myEntity.damageableElementsInTile[j] == _enemyEntity.objectiveChosen)
                            {
                                return true;
                            }
                        }

                    }
                }
            }
            return false;
        }
    
        public override void Attack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
        {
            positionToAttack = _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates();
            CommandAttack _ce = new CommandAttack(0, _enBehaviour, positionToAttack);
            _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(_ce);
            _enBehaviour.myEnemyEntity.haveIMovedThisTurn = true;
            // The comparison is by reference against weapon 0 of the current list, so attacking
            // with the charged weapon 1 keeps action points.
            if (_enEntity.equippedWeaponEntity == GetWeaponList()[0]) _enEntity.AttackRemoveActionPoints();

        }

    public override void EndCharacterTurnControl(EnemyBehaviour _enBehaviour)
    {
        // Trace with the current counter at 0 and the cooldown at 1: the first turn end raises the
        // counter to 1, and the second fires the charged attack and resets to 0. A charged attack
        // is therefore prepared on every second turn end.
        if (currentCooldownChargedAttacks >= cooldownChargedAttacks)
        {
            _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[1];
            GenericFunctionalityAI.FullAttackCharged(_enBehaviour.myEnemyEntity, _enBehaviour, _enBehaviour.myEnemyEntity.objectiveChosen,true);
            currentCooldownChargedAttacks = 0;
        }
        else
        {
            currentCooldownChargedAttacks++;
        }

        base.EndCharacterTurnControl(_enBehaviour);
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicBoss1();
    }

    public override void KillBoss(EnemyBehaviour _enBehaviour)
    {
        base.KillBoss(_enBehaviour);
        // A single death is enough here to flag the boss as dead and run the end-of-game check.
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.isBossDead = true;
        _enBehaviour.currentLevelReferences.currentLevelManager.DetectIfGameHasEnded();
    }
}
