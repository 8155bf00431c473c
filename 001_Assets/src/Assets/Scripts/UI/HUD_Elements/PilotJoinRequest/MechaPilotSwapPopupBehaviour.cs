/*
 * Popup that lets the player trade pilots between the mecha in focus and another mecha of the
 * current run. Show lists every other run mecha on a swap button; a swap or the dismiss button
 * then hides the popup and invokes the callback given to Show.
 */
using System;
using Characters;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotJoinRequest
{
	public class MechaPilotSwapPopupBehaviour : MonoBehaviour
	{
		[SerializeField] private MechaPilotSwapButton _originalPilot;
		
		[SerializeField] private MechaPilotSwapButton[] _swapPilotButtons;
		
		[SerializeField] private Button _dismissButton;
		
		private MechaEntity _mechaEntity;
		
		private Action _callback;

		public void Show(RunManagerEntity runManager, MechaEntity currentMecha, Action callback)
		{
			gameObject.SetActive(true);
			_mechaEntity = currentMecha;
			_callback = callback;
			
			_dismissButton.onClick.RemoveAllListeners();
			_dismissButton.onClick.AddListener(OnDismissButton);

			_originalPilot.Init(this, currentMecha);

			int swapButtonIndex = 0;
			// Run mechas fill swap buttons in order, skipping the current mecha by reference, so
			// the button array needs at least one fewer slot than the run has mechas.
			for (int i = 0; i < runManager.currentMechasInRun.Count; i++)
			{
				MechaEntity mechaInRun = runManager.currentMechasInRun[i];
				if (mechaInRun == currentMecha) continue;
				
				_swapPilotButtons[swapButtonIndex].Init(this, mechaInRun);
				swapButtonIndex++;
			}
		}

		public void OnPilotSelectedToSwap(MechaEntity mecha)
		{
			Modules.PilotEntity myPilot = _mechaEntity.EquippedPilot;
			// The first pilot is held in a local so both mechas can receive each other's pilot.
			_mechaEntity.SetPilot(mecha.EquippedPilot);
			mecha.SetPilot(myPilot);
			
			gameObject.SetActive(false);
			_callback();
		}

		private void OnDismissButton()
		{
			gameObject.SetActive(false);
			_callback();
		}
	}
}
