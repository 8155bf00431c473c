/*
 * Effect state that roots a character for one turn. It attaches particles to the model, plays a
 * sound and shows rooted text; OnStartTurn or OnEndTurn remove it once the counter reaches 0, and
 * OnExit undoes the visuals. Invincible characters cannot enter it.
 */
using UnityEngine;
using DG.Tweening;
using Characters.Mechas;
using Characters.Enemies;

namespace Characters
{
    public class CharacterRootedState : CharacterEffectState
    {
        private CharacterBehaviour myCharacterBehaviour;
        private GameObject rootParticles;
        private int remainingRootedTurns;

        public CharacterRootedState(int id, CharacterBehaviour _myCharacterBehaviour) : base(id)
        {
            myID = id;
            myCharacterBehaviour = _myCharacterBehaviour;
        }

        public override bool CanEnterState()
        {
            return !myCharacterBehaviour.MyCharacterEntity.currentCharacterInfo.isInvincible;
        }

        public override void OnEnter()
        {
            if (myCharacterBehaviour != null)
            {
                rootParticles = GameObject.Instantiate(RepresentationPool.instance.fx_characterRooted, myCharacterBehaviour.modelObject.transform);
                SoundManager.Instance.PlaySound("mch_Root_sound", false);
                myCharacterBehaviour.RootedText(true);
                // For example, after entry the next turn start sees 1 and decrements it to 0. The
                // following turn end then sees 0 and removes the effect.
                remainingRootedTurns = 1;
            }
        }        

        public override void OnStartTurn()
        {
            if (remainingRootedTurns == 0)
            {
                // On this path the effect is removed and an enemy is flagged as having moved this
                // turn. The decrement below then still runs, leaving -1.
                myCharacterBehaviour.RemoveCharacterEffect(myID);
                EnemyBehaviour enemyBeh = myCharacterBehaviour as EnemyBehaviour;
                if (enemyBeh != null)
                {
                    enemyBeh.myEnemyEntity.haveIMovedThisTurn = true;
                }
            }
            remainingRootedTurns--;
        }

        public override void OnEndTurn()
        {
            if (remainingRootedTurns == 0)
            {
                myCharacterBehaviour.RemoveCharacterEffect(myID);
            }
        }

        public override void OnExit()
        {
            // Destroys the particles made in OnEnter; this is a no-op if none were created.
            GameObject.Destroy(rootParticles);
            myCharacterBehaviour.RootedText(false);
            remainingRootedTurns = 0;
        }
    }
}
