/*
 * Does nothing each frame and hands over to states 0–3, running OnExit and then the new state's
 * OnEnter.
 */
using UnityEngine;

namespace Characters
{
	public class CharacterEmptyState : CompoState
	{
		private CharacterBehaviour myCharacterBehaviour;
		public CharacterEmptyState(int id, CharacterBehaviour newCharacterBehaviour) :base(id)
		{
			myID = id;
			myCharacterBehaviour = newCharacterBehaviour;
		}
		public override void Execute()
		{

		}

		public override CompoState TryChange(CompoState newState)
		{
			if (newState.myID == 1 || newState.myID == 2 || newState.myID == 3 || newState.myID == 0)
			{
				OnExit();
				newState.OnEnter();
				return newState;
			}

			return this;
		}
	}
}
