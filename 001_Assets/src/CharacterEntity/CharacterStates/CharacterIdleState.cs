using UnityEngine;
namespace Characters
{
	///<summary>
	///En nuestro caso el state idle será de utilidad para cuando cualquier personaje haya terminado el movimiento
	///</summary>
	public class CharacterIdleState : CompoState
	{
		private CharacterBehaviour myCharacterBehaviour;

		private float idleAnimCounter = 0;
		private const float MIN_IDLE_TIME = 1.5f;
		private const float MAX_IDLE_TIME = 3.0f;

		/// <summary>
		/// First wait is 1 second; after that each wait is drawn between MIN_IDLE_TIME and
		/// MAX_IDLE_TIME.
		/// </summary>
		float currentRandomIdleAnimWait = 1;

		public CharacterIdleState(int id, CharacterBehaviour newCharacterBehaviour) :base(id)
		{
			myID = id;
			myCharacterBehaviour = newCharacterBehaviour;
		}
		public override void OnEnter()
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
		public override void Execute()
		{
			ExecuteRandomIdleAnim();
		}
		
		public void ExecuteRandomIdleAnim()
		{
			idleAnimCounter += Time.deltaTime;

			var stateInfo = myCharacterBehaviour.CharacterAnimator.GetCurrentAnimatorStateInfo(0);

			//nos aseguramos de si el personaje tiene un empty state
			if (myCharacterBehaviour.CharacterAnimator.HasState(0, Animator.StringToHash("empty")))
			{
                //logica con IDLE, CONTANDO HS DE INACTIVIDAD
                if (idleAnimCounter >= currentRandomIdleAnimWait && stateInfo.normalizedTime >= 1)
                {
                    idleAnimCounter = 0;
                    currentRandomIdleAnimWait = Random.Range(MIN_IDLE_TIME, MAX_IDLE_TIME);
                    myCharacterBehaviour.CharacterAnimator.Play("idle");
                }
                //logica con empty y resetear contador
                if ((stateInfo.IsName("idle") || stateInfo.IsName("hit"))&& stateInfo.normalizedTime >= 1)
				{
					myCharacterBehaviour.CharacterAnimator.Play("empty");
				}
			}
			else
			{
				//usamos la logica de siempre, luego declaramos como restringir animaciones
				if (stateInfo.IsName("hit") && stateInfo.normalizedTime >= 1)
				{
					myCharacterBehaviour.CharacterAnimator.Play("idle");
				}
			}
		}

		public override CompoState TryChange(CompoState newState)
		{
			//estados a los que puede ir automáticamente, en cuanto tenga disponible todos los posibles, usaré directamente OnEnter()
			if (newState.myID == 1 || newState.myID == 2 || newState.myID == 3 || newState.myID == 4)
			{
				OnExit();
				newState.OnEnter();
				return newState;
			}

			return this;
		}
	}
}
