/*
 * Shows one of the run's current pilots as a replacement slot in the join popup; clicking it
 * reports the stored slot index, and the popup puts the joining pilot into that mecha.
 */
using Cysharp.Text;
using Entities.LevelUpPerks;
using Modules;
using TMPro;
using UI.HUD_Elements.PilotProgression;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace UI.HUD_Elements.PilotJoinRequest
{
	public class PilotJoinRequestReplaceButton : MonoBehaviour
	{
		//Pilot
		[SerializeField] private Image _imgPilot;
	
		[SerializeField] private TMP_Text _txtPilotLevel;

		[SerializeField] private GameObject _perkIconsRoot;

		[SerializeField] private UiPilotPerkIcon[] _perkIcons;
		
		[SerializeField] private Button _selectButton;

		private PilotJoinRequestPopupBehaviour _joinPopup;

		private int _pilotIndex;
		
		public void Init(PilotJoinRequestPopupBehaviour joinPopup, PilotEntity pilotEntity, int pilotIndex)
		{
			_joinPopup = joinPopup;
			_pilotIndex = pilotIndex;

			_selectButton.onClick.RemoveAllListeners();
			_selectButton.onClick.AddListener(OnSelectButton);

			_imgPilot.sprite = RepresentationPool.instance.GetPilotBigUISprites(pilotEntity.ID);
			_txtPilotLevel.SetTextFormat("{0}", pilotEntity.pilotLevel);

			// Icons fill in order from the pilot's perks and the rest are hidden; two perks on
			// four icons show icons 0 and 1. Perks beyond the icon count are not shown.
			int availablePerksAmount = pilotEntity.CountPerks();
			for (int i = 0; i < _perkIcons.Length; i++)
			{
				if (i >= availablePerksAmount)
				{
					_perkIcons[i].gameObject.SetActive(false);
				}
				else
				{
					LevelUpPerk perk = pilotEntity.GetPerk(i);
					_perkIcons[i].gameObject.SetActive(true);
					_perkIcons[i].SetPerk(perk);
				}
			}
			
			// The whole perk row hides when the pilot has no perks.
			_perkIconsRoot.gameObject.SetActive((availablePerksAmount > 0));
		}
		
		private void OnSelectButton()
		{
			 _joinPopup.OnPilotSelectedToReplace(_pilotIndex);
		}
	}
}
