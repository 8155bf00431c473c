/*
 * Runs while attack commands play: each frame, once the level manager's execute queue is empty, it
 * returns the character to idle. Until then it only ends a finished shoot or melee clip so the
 * animator does not stay on its last frame.
 */
using UnityEngine;

namespace Characters
{
    public class CharacterAttackingState : CompoState
	{
		private CharacterBehaviour myCharacterBehaviour;

		//animacion proyectil
		private Vector3 shootingPos;
		private float commandsWaitForExecutionCounter = 0;
		private float proyectilePositionCounter = 0;

		public CharacterAttackingState(int id, CharacterBehaviour newCharacterBehaviour) :base(id)
		{
			myID = id;
			myCharacterBehaviour = newCharacterBehaviour;
		}
		public override void OnEnter()
		{
			InitProyectileAnimation();
		}
		void InitProyectileAnimation()
		{
			shootingPos = myCharacterBehaviour.ActiveModuleProyectileSpawnTransform.position;
		}
		public override void Execute()
		{
			commandsWaitForExecutionCounter += Time.deltaTime;

			// The return keeps the animation check from running on the frame idle starts.
			if (myCharacterBehaviour.currentLevelReferences.currentLevelManager.MyEntity.CommandsInExecuteQueueCount() == 0)
			{
				EndAttackMode();
				return;
			}

			ExecuteAttackAnimation();
		}

		void ExecuteAttackAnimation()
		{
			//por si acaso se nos cuelga el personaje
			var stateInfo = myCharacterBehaviour.CharacterAnimator.GetCurrentAnimatorStateInfo(0);
			// normalizedTime >= 1 means the clip has played through once. The "empty" clip is used
			// when the animator has it, "idle" otherwise.
			if ((stateInfo.IsName("shoot") || stateInfo.IsName("weaponMelee") || stateInfo.IsName("abilityMelee")) && stateInfo.normalizedTime >= 1)
			{
				if (myCharacterBehaviour.CharacterAnimator.HasState(0, Animator.StringToHash("empty")))
				{
					myCharacterBehaviour.CharacterAnimator.Play("empty");
				}
				else
				{
					myCharacterBehaviour.CharacterAnimator.Play("idle");
				}
			}
		}

		void EndAttackMode()
		{
			myCharacterBehaviour.StartIdleState();
		}

		/// <summary>
		/// Only IDs 0 and 1 are accepted; OnExit runs before the new state's OnEnter. Any other
		/// request leaves this state active.
		/// </summary>
		public override CompoState TryChange(CompoState newState)
		{
			//estados a los que puede ir automáticamente, en cuanto tenga disponible todos los posibles, usaré directamente OnEnter()
			if (newState.myID == 0 || newState.myID == 1)
			{
				OnExit();
				newState.OnEnter();
				return newState;
			}

			return this;
		}
	}
}
