/*
 * Drives one enemy on the grid during the enemy turn by running a small AI state machine. The
 * states call back into this behaviour, and it hands the real work to the entity's `myLogicAi`. A
 * turn runs from `StartCharacterTurnControl` to an idle state, then to attacking, and possibly
 * through a single move and back to attacking. It ends in `EndCharacterTurnControl`. The behaviour
 * is subscribed to the level manager's enemy-turn tile-effect event from `Init` until
 * `KillCharacter`, and it also updates the in-game canvas and the level statistics.
 */
using UnityEngine;


namespace Characters.Enemies
{
    public class EnemyBehaviour : CharacterBehaviour
    {
        /// <summary>
        /// Assigned in the inspector. `Init` copies it into
        /// `equippedWeaponProyectileSpawnTransform`, so enemy projectiles spawn from this point.
        /// </summary>
        [SerializeField]
        Transform shootingTransformPos;

        public EnemyEntity myEnemyEntity;

        /// <summary>
        /// Stores the entity before `base.Init`, so `myEnemyEntity` is already set during base
        /// setup. It then starts the AI in a fresh idle state with id 0 and subscribes to
        /// enemy-turn tile effects. `KillCharacter` is the only place shown that unsubscribes.
        /// </summary>
        public virtual void Init(EnemyEntity newEnemyEntity, LevelReferences newCurrentLevelReferences, Vector2Int newCharaterPos)
        {
            this.myEnemyEntity = newEnemyEntity;
            base.Init(newEnemyEntity, newCurrentLevelReferences, newCharaterPos);
            
            myEnemyEntity.currentEnemyAIState = new EnemyIdleState(0, this);

            equippedWeaponProyectileSpawnTransform = shootingTransformPos;

            SetCharacterSlices();
            currentLevelReferences.currentLevelManager.OnEnemyTurnApplyTileEffects += ApplyTileEffects;
        }


        /// <summary>
        /// After a move the AI goes back to attacking. `haveIMovedThisTurn` is already true, so
        /// `EnemyAttackingState` will either attack or end the turn and never move a second time.
        /// </summary>
        public override void OnEndMoveState()
        {
            myEnemyEntity.currentEnemyAIState = myEnemyEntity.currentEnemyAIState.TryChange(new EnemyAttackingState(3, this));
            myEnemyEntity.currentEnemyAIState.Execute();
        }

        /// <summary>
        /// Shows the canvas when no impact icon exists yet, or when the previewed health is zero or
        /// less and no death icon exists. The check runs before the base call creates the icons.
        /// </summary>
        public override void AddImpactIconPreview(ref bool hasInstantiatedPreview, ref bool hasInstantiatedDeathPreview)
        {
            if (impactPreviewIcon == null || (GetHealthPreview() <= 0 && deathPreviewIcon == null))
            {
                CheckIfInGameCanvasHasToAppear(true);
            }

            base.AddImpactIconPreview(ref hasInstantiatedPreview, ref hasInstantiatedDeathPreview);
        }

        /// <summary>
        /// The canvas is hidden only when `impactPreviewIcon` is still set after the base removal.
        /// </summary>
        public override void RemoveImpactIconPreview()
        {
            base.RemoveImpactIconPreview();
            if (impactPreviewIcon != null)
            {
                CheckIfInGameCanvasHasToAppear(false);
            }
        }

        public override void RemoveDeathIconPreview()
        {
            base.RemoveDeathIconPreview();
            if (deathPreviewIcon != null)
            {
                CheckIfInGameCanvasHasToAppear(false);
            }
        }

        /// <summary>
        /// Unsubscribes first so a dead enemy gets no more tile effects. A null killer skips the
        /// adjacent-kill stat. The adjacent stat counts only when the killer's tile lists this
        /// enemy's tile among its neighbours. `base.KillCharacter` runs last.
        /// </summary>
        public override void KillCharacter(CharacterBehaviour _killer)
        {
            currentLevelReferences.currentLevelManager.OnEnemyTurnApplyTileEffects -= ApplyTileEffects;

            myEnemyEntity.myLogicAi.KillBoss(this);
            
            if (_killer != null)
            {
                if (_killer.GetTileBehaviour().myEntity.neighbours.Contains(GetTileBehaviour()))
                {
                    currentLevelReferences.currentLevelManager.MyEntity.levelStats.AddOneAdjacentEnemyKilled();
                }
            }

            currentLevelReferences.currentLevelManager.MyEntity.levelStats.AddOneEnemyKilled(myEnemyEntity.iD);

            currentLevelReferences.currentUIManager.DestroyEnemyInfoPanel();

            base.KillCharacter(_killer);
        }

        /// <summary>
        /// Enemies always report zero attack heat.
        /// </summary>
        public override int GetCurrentCharacterAttackHeat()
        {
            return 0;
        }

        /// <summary>
        /// Acts only with positive previewed health and no skip flag. `hasEndedTheTurn` is cleared
        /// before `ApplyEffects` and checked after it, so anything in `ApplyEffects` that ends the
        /// turn stops the AI from starting.
        /// </summary>
        public override void StartCharacterTurnControl()
        {
            if (GetHealthPreview() > 0 && !myEnemyEntity.shouldStartWithoutActing)
            {
                myEnemyEntity.hasEndedTheTurn = false;
                ShowInGameCanvas(true);

                if (MyCharacterEntity.currentCharacterInfo.isInvincible)
                {
                    DeleteCharacterInvincibility();
                }

                myEnemyEntity.haveIMovedThisTurn = false;

                ApplyEffects();
                // Requires a non-empty ranges list. Each turn restarts from entry 0 and resets the
                // attack counter.
                myEnemyEntity.myLogicAi.currentTurnEnemyMovementAttackRanges = myEnemyEntity.enemyMovementAttackRangesList[0];
                myEnemyEntity.myLogicAi.numberOfAttacksThisTurn = 0;

                if (!myEnemyEntity.hasEndedTheTurn)
                {
                    myEnemyEntity.currentEnemyAIState = new EnemyIdleState(0, this);
                    myEnemyEntity.currentEnemyAIState.Execute();
                }
            }
            else
            {
                // The skip flag covers one turn only. Control then passes straight to the next
                // enemy.
                if (myEnemyEntity.shouldStartWithoutActing)
                {
                    myEnemyEntity.shouldStartWithoutActing = false;
                }
                currentLevelReferences.currentEnemyControl.NextEnemyInLine();
            }
        }
        public override void EndCharacterTurnControl()
        {
            myEnemyEntity.myLogicAi.EndCharacterTurnControl(this);
        }

        public bool DoIDetectAnObjective()
        {
            return myEnemyEntity.myLogicAi.DoIDetectAndObjective(myEnemyEntity, this,currentLevelReferences);
        }

        public bool CanIAttack()
        {
            return myEnemyEntity.myLogicAi.CanIAttack(myEnemyEntity,this);
        }
        /// <summary>
        /// Queues `CommandEnemyCheckState` after the attack, so control continues through the
        /// command queue.
        /// </summary>
        public void AttackFromLogicAi()
        {
            myEnemyEntity.myLogicAi.Attack(myEnemyEntity, this, myEnemyEntity.objectiveChosen);
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandEnemyCheckState(0, this));
        }

        public void Move()
        {
            myEnemyEntity.myLogicAi.Move(myEnemyEntity, this, false);
        }

        public override void TryInstantiateOverheatedPreviewFeedback()
        {
            if(overheatedParticles==null)
            {
                overheatedParticles = Instantiate(RepresentationPool.instance.fx_overheatedEnemy, overheatedParticlesParent);
            }
        }
    }
}
