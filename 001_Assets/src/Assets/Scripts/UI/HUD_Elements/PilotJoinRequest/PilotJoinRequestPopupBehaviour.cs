/*
 * Popup offered when pilots ask to join the run. It shows candidate pilots on select buttons and
 * the run's current pilots on replacement buttons. Picking a candidate only records it in
 * _pilotToJoin; choosing a replacement slot installs that pilot into the mecha at the slot's
 * index, then the popup hides and the callback runs. Dismissing makes no change.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotJoinRequest
{
	public class PilotJoinRequestPopupBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Decides the pilots that can choose to join you
		/// </summary>
		[SerializeField] private PilotJoinRequestSelectButton[] _selectButtons;
		
		/// <summary>
		/// Decides the pilots that can be replaced by the selected pilot
		/// </summary>
		[SerializeField] private PilotJoinRequestReplaceButton[] _replacementButtons;
		
		[SerializeField] private Button _dismissButton;
		
		private RunManagerEntity _runManager;
		
		private Modules.PilotEntity _pilotToJoin;
		
		private Action _callback;
		
		public void Show(RunManagerEntity runManager, Action callback)
		{
			gameObject.SetActive(true);
			_runManager = runManager;
			_callback = callback;
			
			_dismissButton.onClick.RemoveAllListeners();
			_dismissButton.onClick.AddListener(OnDismissButton);
			
			// Replacement button i is tied to run mecha i, so the run must hold at least as many
			// mechas as there are replacement buttons.
			for (int i = 0; i < _replacementButtons.Length; i++)
			{
				Characters.MechaEntity mechaEntity = runManager.currentMechasInRun[i];
				_replacementButtons[i].Init(this, mechaEntity.EquippedPilot, i);
			}

			Modules.PilotEntity[] availablePilots = new Modules.PilotEntity[_selectButtons.Length];
			// pilotsAmount tells how many array slots were filled; select buttons past that count
			// are hidden.
			runManager.GetNextPilotsAvailableToRequestJoining(ref availablePilots, out int pilotsAmount);
			for (int i = 0; i < _selectButtons.Length; i++)
			{
				if (i < pilotsAmount)
				{
					Modules.PilotEntity pilot = availablePilots[i];
					RandomlyLevelUpPilot(pilot, runManager);
					_selectButtons[i].Init(this, pilot);
				}
				else
				{
					_selectButtons[i].gameObject.SetActive(false);
				}
			}
			
			// The first candidate is focused and preselected, so choosing a slot without clicking
			// a candidate installs it.
			_selectButtons[0].GetComponent<UnityEngine.UI.Button>().Select();
			_pilotToJoin = availablePilots[0];
		}

		private void RandomlyLevelUpPilot(Modules.PilotEntity pilot, RunManagerEntity runManager)
		{
			// Target level is 2 plus the run act, capped at 3. A level 1 pilot in act 1 gains two
			// levels, each adding the single perk offered in a one-slot choice.
			int desiredPilotLevel = Mathf.Min(2 + runManager.currentRunAct, 3);
			Entities.LevelUpPerks.LevelUpPerk[] choice = new Entities.LevelUpPerks.LevelUpPerk[1];
			
			while (pilot.pilotLevel < desiredPilotLevel)
			{
				if (pilot.pilotLevel == 4)
				{
					break;
				}
				
				pilot.AddLevels(1);
				pilot.FillNewPerksChoice(ref choice);
				pilot.AddPerk(choice[0]);
			}
		}

		public void OnPilotSelectedToJoin(Modules.PilotEntity pilot)
		{
			_pilotToJoin = pilot;
		}

		public void OnPilotSelectedToReplace(int pilotIndex)
		{
			_runManager.currentMechasInRun[pilotIndex].SetPilot(_pilotToJoin);
			gameObject.SetActive(false);
			_callback.Invoke();
		}

		private void OnDismissButton()
		{
			gameObject.SetActive(false);
			_callback.Invoke();
		}
	}
}
