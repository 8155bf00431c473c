/*
 * Extends the enemy behaviour for bosses. It keeps a boss life bar in the UI and starts the boss
 * already alerted. It also limits which status effects a boss can take. The two twin-boss logic
 * types, `EnemyLogicBoss2Cold` and `EnemyLogicBoss2Hot`, keep their invincibility until the other
 * boss is dead and the second phase has started. On death the boss refreshes the UI or checks an
 * achievement before the normal enemy kill runs.
 */
using UnityEngine;

namespace Characters.Enemies
{
    public class BossBehaviour : EnemyBehaviour
    {
        /// <summary>
        /// `base.Init` must run first because it sets `myEnemyEntity`, which the life bar refresh
        /// reads.
        /// </summary>
        public override void Init(EnemyEntity newEnemyEntity, LevelReferences newCurrentLevelReferences, Vector2Int newCharaterPos)
        {
            base.Init(newEnemyEntity, newCurrentLevelReferences, newCharaterPos);
            currentLevelReferences.currentUIManager.RefreshLifeBarBoss(myEnemyEntity,myEnemyEntity.myLogicAi.isBossLifeBarFirst);
            myEnemyEntity.haveIBeenAlerted = true;
        }

        public override void RefreshUI()
        {
            base.RefreshUI();
            currentLevelReferences.currentUIManager.RefreshLifeBarBoss(myEnemyEntity, myEnemyEntity.myLogicAi.isBossLifeBarFirst);
        }

        /// <summary>
        /// Only `OnFire` and `Frozen` are accepted, and only when `CanEnterState` passes and the
        /// effect is not already present. Duplicates and every other effect are dropped without
        /// calling base. `hasInstantiatedEffect` is set only when the effect is added.
        /// </summary>
        public override void AddCharacterEffect(CharacterEffectState newState, ref bool hasInstantiatedEffect)
        {
            if (newState.myID == (int)CharacterEffectState.CharacterEffectID.OnFire || newState.myID == (int)CharacterEffectState.CharacterEffectID.Frozen)
            {
                if (newState.CanEnterState() && !MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(newState.myID))
                {
                    hasInstantiatedEffect = true;
                    MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Add(newState.myID, newState);
                    newState.OnEnter();
                    return;
                }

                return;
            }
        }

        /// <summary>
        /// Same filter as the overload above, without the instantiation flag.
        /// </summary>
        public override void AddCharacterEffect(CharacterEffectState newState)
        {
            if (newState.myID == (int)CharacterEffectState.CharacterEffectID.OnFire || newState.myID == (int)CharacterEffectState.CharacterEffectID.Frozen)
            {
                if (newState.CanEnterState() && !MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(newState.myID))
                {
                    MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Add(newState.myID, newState);
                    newState.OnEnter();
                    return;
                }

                return;
            }
        }

        /// <summary>
        /// Destroys any existing particles first so only one set exists. The twin-boss logic types
        /// get a smaller, raised effect.
        /// </summary>
        public override void SetCharacterAsInvincible()
        {
            DestroyInvincibleParticles();
            MyCharacterEntity.currentCharacterInfo.isInvincible = true;
            invencibilityParticles = Instantiate(RepresentationPool.instance.fx_invincibilityBoss, gameObject.transform);
            if (myEnemyEntity.myLogicAi is EnemyLogicBoss2Cold || myEnemyEntity.myLogicAi is EnemyLogicBoss2Hot)
            {
                invencibilityParticles.transform.localPosition = new Vector3(0, 0.5f, 0.1f);
                invencibilityParticles.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }
        }

        /// <summary>
        /// `EnemyBehaviour.StartCharacterTurnControl` calls this at each turn start while the
        /// character is invincible. For the twin-boss logic types, invincibility is kept until both
        /// `otherBossIsDead` and `secondPhaseInit` are true. Every other boss loses it at once.
        /// </summary>
        public override void DeleteCharacterInvincibility()
        {
            EnemyLogicBoss2Cold enemyLogicBoss2Cold = myEnemyEntity.myLogicAi as EnemyLogicBoss2Cold;
            EnemyLogicBoss2Hot enemyLogicBoss2Hot = myEnemyEntity.myLogicAi as EnemyLogicBoss2Hot;
            if (enemyLogicBoss2Hot!=null)
            {
                if(enemyLogicBoss2Hot.otherBossIsDead && enemyLogicBoss2Hot.secondPhaseInit)
                {
                    base.DeleteCharacterInvincibility();
                }
            }
            else if(enemyLogicBoss2Cold!=null)
            {
                if(enemyLogicBoss2Cold.otherBossIsDead && enemyLogicBoss2Cold.secondPhaseInit)
                {
                    base.DeleteCharacterInvincibility();
                }
            }
            else
            {
                base.DeleteCharacterInvincibility();
            }

        }

        public override void KillCharacter(CharacterBehaviour _killer)
        {
            EnemyLogicBoss2Cold enemyLogicBoss2Cold = myEnemyEntity.myLogicAi as EnemyLogicBoss2Cold;
            EnemyLogicBoss2Hot enemyLogicBoss2Hot = myEnemyEntity.myLogicAi as EnemyLogicBoss2Hot;
            EnemyLogicBoss3 enemyLogicBoss3 = myEnemyEntity.myLogicAi as EnemyLogicBoss3;
            if(enemyLogicBoss2Cold!=null)
            {
                RefreshUI();
            }
            else if(enemyLogicBoss2Hot!=null)
            {
                RefreshUI();
            }
            else if(enemyLogicBoss3!=null)
            {
                // With a null killer the lifted comparison `null <= 0` is false, so no achievement
                // is attempted.
                if(_killer?.GetHealthPreview() <= 0)
                {
                    Backend.IgnitedSteelAchievements.TryToUnlock("ach_finalBossEpicKill_ID");
                }

            }
            base.KillCharacter(_killer);
        }
    }
}
