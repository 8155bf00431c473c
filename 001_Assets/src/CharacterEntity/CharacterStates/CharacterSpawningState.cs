using UnityEngine;

namespace Characters
{
	public class CharacterSpawningState : CompoState
	{
		private CharacterBehaviour myCharacterBehaviour;
		public CharacterSpawningState(int id, CharacterBehaviour newCharacterBehaviour) :base(id)
		{
			myID = id;
			myCharacterBehaviour = newCharacterBehaviour;
		}

		public override void OnEnter()
		{
			// The model is activated as the spawn clip starts, and the camera follows the
			// character for 2.75.
			myCharacterBehaviour.CharacterAnimator.Play("spawn");
			myCharacterBehaviour.modelObject.SetActive(true);

			myCharacterBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(myCharacterBehaviour.gameObject, 2.75f);
		}
		public override void Execute()
		{
			// Leaves only after the "spawn" clip has fully played. While the animator is in any
			// other state, this never switches to idle.
			if (myCharacterBehaviour.CharacterAnimator.GetCurrentAnimatorStateInfo(0).IsName("spawn"))
			{
				//cuando se ejecute una dura de animación completa de spawn
				if (myCharacterBehaviour.CharacterAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
				{
					//cambiamos a idle state
					myCharacterBehaviour.StartIdleState();
				}
			}
		}
		
		public override void OnExit()
		{

		}

		public override CompoState TryChange(CompoState newState)
		{
			//estados a los que puede ir automáticamente, en cuanto tenga disponible todos los posibles, usaré directamente OnEnter()
			if (newState.myID == 1 || newState.myID == 2 || newState.myID == 0)
			{
				OnExit();
				newState.OnEnter();
				return newState;
			}

			return this;
		}
	}
}
