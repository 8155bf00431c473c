/*
 * Third boss AI that targets mechas and objectives, picks among five weapons by list index, and
 * teleports on a cooldown. GetObjective first fires any stored charge and may switch to the second
 * phase. It then equips the cruise missile (index 3) for long paths and the lunge (index 0)
 * otherwise. CanIAttack steps through the weapons while the target is out of reach, and Attack
 * queues the shot. EndCharacterTurnControl advances both cooldowns and charges the fire pillars
 * (2) or orbital satellite (4). Below half health the upgraded list replaces the base one.
 */
using System;
using System.Collections.Generic;
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class EnemyLogicBoss3 : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;
    
    /// <summary>
    /// Set once, when health first drops below half. From then on GetWeaponList returns the
    /// upgraded list and the phase change is not repeated.
    /// </summary>
    private bool secondPhaseInit = false;
    /// <summary>
    /// Counts turn ends since the last teleport attempt. If Move and EndCharacterTurnControl each
    /// run once per turn, the first teleport comes on turn four and then every third turn.
    /// </summary>
    private int currentCooldownTillTp;
    /// <summary>
    /// Counts turn ends until charged attacks open up. Once it reaches cooldownChargedAttacks it
    /// stops increasing, so the charge branch is checked at every later turn end.
    /// </summary>
    private int currentCooldownChargedAttacks;
    private int cooldownTillTp = 3;
    private int cooldownChargedAttacks = 2;
    /// <summary>
    /// ab, bc and ac are pairwise midpoints of three mechas; tpPosition is the current teleport
    /// candidate.
    /// </summary>
    Vector2Int ab, bc, ac, tpPosition;
    List<Characters.Mechas.MechaBehaviour> mechsInLevel = new List<Characters.Mechas.MechaBehaviour>();

    /// <summary>
    /// Index order matters: 0 lunge, 1 blaster, 2 fire pillars, 3 cruise missile, 4 orbital
    /// satellite. Every weapon check here compares against these indices.
    /// </summary>
    private List<Modules.AttackModuleEntity> weaponBossList = new List<Modules.AttackModuleEntity> 
        { 
            Modules.Enemies.Boss3LungeWeaponEntity.New(),
            Modules.Enemies.Boss3BlasterWeaponEntity.New(),
            Modules.Enemies.Boss3FirePillarsWeaponEntity.New(),
            Modules.Enemies.Boss3CruiseMissileWeaponEntity.New(),
            Modules.Enemies.Boss3OrbitalSatelliteWeaponEntity.New(),
        };

    /// <summary>
    /// Same index order as the base list, so the index-based checks still hold after the phase
    /// change.
    /// </summary>
    private List<Modules.AttackModuleEntity> weaponBossListUpgraded = new List<Modules.AttackModuleEntity> 
        { 
            Modules.Enemies.Boss3LungeUpgradedWeaponEntity.New(),
            Modules.Enemies.Boss3BlasterUpgradedWeaponEntity.New(),
            Modules.Enemies.Boss3FirePillarsUpgradedWeaponEntity.New(),
            Modules.Enemies.Boss3CruiseMissileUpgradedWeaponEntity.New(),
            Modules.Enemies.Boss3OrbitalSatelliteUpgradedWeaponEntity.New(),
        };
    
    /// <summary>
    /// Comparisons use entries of the list returned here, so a weapon from the other phase's list
    /// matches none of them.
    /// </summary>
    private List<Modules.AttackModuleEntity> GetWeaponList()
    {
        if (!secondPhaseInit)
        {
            return weaponBossList;
        }
        return weaponBossListUpgraded;
    }
    public EnemyLogicBoss3() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES) { }

    public override void Move(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, bool _isBossToRemoveApWithMovement)
    {
        // Teleport is due: find a centre of the active mechas, then search for a basic tile on the
        // far side of the grid from it.
        if (currentCooldownTillTp >= cooldownTillTp)
        {
            bool error = false;
            Vector2Int newPosition = Vector2Int.zero;
            mechsInLevel.Clear();
            mechsInLevel.AddRange(_enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel);
            // Three mechas: average of the pairwise midpoints with integer division. Mechas at
            // (0,0), (4,0) and (2,6) give ab=(2,0), bc=(3,3) and ac=(1,3), so the centre is (6/3,
            // 6/3) = (2,2).
            if (mechsInLevel.Count == 3)
            {
                ab = (mechsInLevel[0].MyMechaEntity.currentCharacterInfo.GetCharacterPosition() +
                      mechsInLevel[1].MyMechaEntity.currentCharacterInfo.GetCharacterPosition()) / 2;
                bc = (mechsInLevel[1].MyMechaEntity.currentCharacterInfo.GetCharacterPosition() +
                      mechsInLevel[2].MyMechaEntity.currentCharacterInfo.GetCharacterPosition()) / 2;
                ac = (mechsInLevel[0].MyMechaEntity.currentCharacterInfo.GetCharacterPosition() +
                      mechsInLevel[2].MyMechaEntity.currentCharacterInfo.GetCharacterPosition()) / 2;
                newPosition.x = Mathf.CeilToInt((ab.x + bc.x + ac.x) / 3);
                newPosition.y = Mathf.CeilToInt((ab.y + bc.y + ac.y) / 3);
            }
            else if (mechsInLevel.Count == 2)
            {
                // Two mechas: their midpoint under integer division. (1,1) and (4,2) give (5,3)/2
                // = (2,1).
                newPosition = (mechsInLevel[0].MyMechaEntity.currentCharacterInfo.GetCharacterPosition() +
                               mechsInLevel[1].MyMechaEntity.currentCharacterInfo.GetCharacterPosition()) / 2;
                newPosition.x = Mathf.CeilToInt(newPosition.x);
                newPosition.y = Mathf.CeilToInt(newPosition.y);
            }
            else
            {
                newPosition = mechsInLevel[0].MyMechaEntity.currentCharacterInfo.GetCharacterPosition();
            }


            TileBehaviour teleportTile=null;
            int tries = 0;
            // At most 30 tries, and the random offset range widens each time. On the first try
            // Random.Range(0,1) returns 0, so each axis sits at an extreme.
            do
            {
                tries++;
                tpPosition = Vector2Int.zero;
                tpPosition.x = Random.Range(0,tries);
                tpPosition.y = Random.Range(0,tries);
                // A centre in the lower half of an axis sends the candidate to the high end of
                // that axis. With gridSizeX 10, centre x 3 gives x = 10 - offset and centre x 7
                // gives x = offset.
                if (newPosition.x <= _enBehaviour.currentLevelReferences.currentTileManager.myEntity.gridSizeX / 2)
                {
                    tpPosition.x = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.gridSizeX - tpPosition.x;
                }
                if (newPosition.y <= _enBehaviour.currentLevelReferences.currentTileManager.myEntity.gridSizeZ / 2)
                {
                    tpPosition.y = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.gridSizeZ - tpPosition.y;
                }
                teleportTile = _enBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(tpPosition.x, tpPosition.y);

                // Only a non-null basic tile ends the search early; any other result spends
                // another try.
                if (teleportTile != null && teleportTile.myEntity.IsBasic)
                {
                    break;
                }
            } while (tries < 30);
            
            if (teleportTile == null || !teleportTile.myEntity.IsBasic)
            {
                Debug.Log($"Tp falló");   
                error = true;
            }

            // The cooldown resets even when the teleport fails, so a failed attempt also waits a
            // full cooldown.
            currentCooldownTillTp = 0;
            if (error)
            {
                Debug.Log($"Movimiento normal en vez de TP");
                NormalMovement(_enEntity,_enBehaviour);
                error = false;
                return;
            }
            // Moves straight to the chosen tile, marks the move as used and equips the cruise
            // missile (index 3).
            GenericFunctionalityAI.BasicMoveToConcreteTile(_enEntity,  _enBehaviour, teleportTile);
            _enEntity.haveIMovedThisTurn = true;
            _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[3];
            return;
        }
        NormalMovement(_enEntity, _enBehaviour);
    }

    /// <summary>
    /// Equips the lunge (index 0) and always passes true for _isBossToRemoveApWithMovement.
    /// </summary>
    private void NormalMovement(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour)
    {
        _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0];
        GenericFunctionalityAI.MoveWithWeaponInLine(_enEntity, _enBehaviour, true);
    }

    public override IDamageable GetObjective(EnemyBehaviour enemy)
    {
        // Fires a charge stored on an earlier turn before a new objective is picked, passing false
        // as the final argument.
        if(enemy.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count>0)
            GenericFunctionalityAI.FullAttackCharged(enemy.myEnemyEntity, enemy, enemy.myEnemyEntity.objectiveChosen, false);       
        
        // The phase check runs before the objective and weapon are chosen, so the choice below
        // already uses the current phase's list.
        TryChangeToSecondPhase(enemy);
        var obj = base.GetObjective(enemy);
        
        if (obj == null) return null;
        
        enemy.myEnemyEntity.pathToCurrentObjective = new List<TileBehaviour>();
        // Path from the boss's tile to the objective's tile. Seven or more tiles equips the cruise
        // missile; shorter or empty paths equip the lunge.
        enemy.myEnemyEntity.pathToCurrentObjective = enemy.currentLevelReferences.currentTileManager.CalculatePath(enemy.myEnemyEntity.currentCharacterInfo.currentTile, obj.GetTileBehaviour(), true, false, enemy.myEnemyEntity.canMoveThroughObstacleTiles);
        if (enemy.myEnemyEntity.pathToCurrentObjective.Count > 0)
        {
            if (enemy.myEnemyEntity.pathToCurrentObjective.Count >= 7)
            {
                enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[3];
            }
            else
            {
                enemy.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0];

            }
        }
        else
        {
            enemy.myEnemyEntity.equippedWeaponEntity =  GetWeaponList()[0];
        }

        return obj;
    }

    public override bool CanIAttack(EnemyEntity _enemyEntity, EnemyBehaviour _enemyBehaviour)
    {
        // While a teleport is due, no attack is reported and haveIMovedThisTurn is cleared. Move
        // tests the same counter.
        if (currentCooldownTillTp >= cooldownTillTp)
        {
            _enemyEntity.haveIMovedThisTurn = false;
            return false;
        }
        // Limits the loop to 21 passes. A weapon that none of the branches below changes, such as
        // index 2 or 4 when out of reach, repeats until the limit and ends in false.
        int failsafeCounter = 0;

        while (failsafeCounter <= 20)
        {
            failsafeCounter++;
            // In reach means the effect area at the objective is non-empty and some range tile
            // lists the objective among its damageable elements.
            if (_enemyBehaviour.GetActiveModuleTilesEffectPosition(_enemyEntity.objectiveChosen.GetTileBehaviour()).Count != 0)
            {
                List<TileBehaviour> inRangeOfWeapon =
                    new List<TileBehaviour>(_enemyBehaviour.GetActiveModuleTilesRangePositions());

                if (inRangeOfWeapon != null && inRangeOfWeapon.Count > 0)
                {
                    for (int i = 0; i < inRangeOfWeapon.Count; i++)
                    {
                        for (int j = 0; j < inRangeOfWeapon[i].myEntity.damageableElementsInTile.Count; j++)
                        {
                            if (inRangeOfWeapon[i].myEntity.damageableElementsInTile[j] == _enemyEntity.objectiveChosen)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            // Cruise missile out of reach: switch to the orbital satellite and stop.
            // EndCharacterTurnControl charges it once the charged-attack cooldown allows.
            if (_enemyEntity.equippedWeaponEntity == GetWeaponList()[3])
            {
                _enemyEntity.equippedWeaponEntity= GetWeaponList()[4];
                return false;
            }
            // Lunge out of reach: return false until the boss has moved, then try the blaster on
            // the next pass. Example: moved, lunge misses, blaster misses, so the fire pillars are
            // equipped and false is returned.
            if (_enemyEntity.equippedWeaponEntity == GetWeaponList()[0])
            {
                if (!_enemyEntity.haveIMovedThisTurn)
                {
                    return false;
                }
                _enemyEntity.equippedWeaponEntity = GetWeaponList()[1];
            }
            else if (_enemyEntity.equippedWeaponEntity == GetWeaponList()[1])
            {
                _enemyEntity.equippedWeaponEntity = GetWeaponList()[2];
                return false;
            }
        }
        Debug.Log(failsafeCounter);
        return false;
    }

    public override void Attack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        // Queues a single attack at the objective's tile coordinates, stored in the inherited
        // positionToAttack field.
        positionToAttack = _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates();
        CommandAttack comm = new CommandAttack(0,_enBehaviour, positionToAttack);
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(comm);

        if (_enEntity.equippedWeaponEntity == GetWeaponList()[0])
        {
            _enEntity.equippedWeaponEntity = GetWeaponList()[1];
        }

        _enEntity.haveIMovedThisTurn = true;

        // The fire pillars and orbital satellite skip the action-point cost. The check runs after
        // the lunge-to-blaster swap, so a lunge attack still pays.
        if (_enEntity.equippedWeaponEntity != GetWeaponList()[2] && _enEntity.equippedWeaponEntity != GetWeaponList()[4])
        {
            _enEntity.AttackRemoveActionPoints();
        }
    }

    public override void EndCharacterTurnControl(EnemyBehaviour _enBehaviour)
    {
        currentCooldownTillTp++;
        if (currentCooldownChargedAttacks >= cooldownChargedAttacks)
        {
            // Orbital satellite with nothing stored: charge at mechas other than the current
            // objective whenever more than one is active.
            if (_enBehaviour.myEnemyEntity.equippedWeaponEntity == GetWeaponList()[4] && _enBehaviour.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count == 0)
            {
                List<IDamageable> mechas = new List<IDamageable>(_enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel);
                if (mechas.Count > 1)
                {
                    mechas.Remove(_enBehaviour.myEnemyEntity.objectiveChosen);
                    
                }

                // Phase one charges one mecha with FullAttackCharged. Phase two charges up to two
                // with OnlyChargeAttack, so with three mechas, one being the objective, the other
                // two are aimed at.
                if (!secondPhaseInit)
                {
                    GenericFunctionalityAI.FullAttackCharged(_enBehaviour.myEnemyEntity, _enBehaviour, mechas[0],true);
                }
                else
                {
                    GenericFunctionalityAI.OnlyChargeAttack(_enBehaviour.myEnemyEntity, _enBehaviour, mechas[0]);
                    if (mechas.Count > 1)
                    {
                        GenericFunctionalityAI.OnlyChargeAttack(_enBehaviour.myEnemyEntity, _enBehaviour, mechas[1]);
                    }
                }
            }else if (_enBehaviour.myEnemyEntity.equippedWeaponEntity == GetWeaponList()[2] && _enBehaviour.myEnemyEntity.currentCharacterInfo.standbyAttackCommand.Count == 0)
            {
                // Fire pillars with nothing stored charge at the current objective.
                GenericFunctionalityAI.FullAttackCharged(_enBehaviour.myEnemyEntity, _enBehaviour, _enBehaviour.myEnemyEntity.objectiveChosen);
            }
        }
        else
        {
            currentCooldownChargedAttacks++;
        }
        base.EndCharacterTurnControl(_enBehaviour);
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicBoss3();
    }

    public override void KillBoss(EnemyBehaviour _enBehaviour)
    {
        base.KillBoss(_enBehaviour);
        // Flags the boss as dead before the end-of-game check runs, so that check sees the flag.
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.isBossDead = true;
        _enBehaviour.currentLevelReferences.currentLevelManager.DetectIfGameHasEnded();
    }
    private void TryChangeToSecondPhase(EnemyBehaviour _enBehaviour)
    {
        // MaxHealth / 2 is integer division: with a maximum of 101 the threshold is 50, so health
        // 49 triggers the change and 50 does not.
        if (_enBehaviour.myEnemyEntity.CurrentHealth < _enBehaviour.myEnemyEntity.MaxHealth / 2 && !secondPhaseInit) //Change second phase
        {
            _enBehaviour.myEnemyEntity.characterName = "EN_Boss3V2_name";
            _enBehaviour.RefreshUI();
            // Feedback goes to the front of the queue in order: camera follows the boss, phase
            // animation, effect, back to idle.
            List<Command> changePhaseFeedbackCommands = new List<Command> 
                { 
                    new CommandStartCameraStateFollowingGameObject(0f, _enBehaviour.currentLevelReferences.currentCameraBehaviour, 
                        _enBehaviour.gameObject, 1.5f),
                    new PlayAnimationCommand(2f, _enBehaviour, "changephase"),
                    new CommandInstantiateFX(1f, _enBehaviour.transform, RepresentationPool.instance.fx_boss3ChangePhase, true),
                    new PlayAnimationCommand(0f, _enBehaviour, "idle"),
                };
                _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(changePhaseFeedbackCommands);
                
                secondPhaseInit = true;
                // Re-equips index 0 from the upgraded list so the weapon checks, which now compare
                // with that list, match again.
                _enBehaviour.myEnemyEntity.equippedWeaponEntity = GetWeaponList()[0];
        }
    }
}
