/*
 * Candidate card in the join popup, showing a pilot's portrait, name, level, description and
 * perks; clicking it only tells the popup which pilot would join.
 */
using Cysharp.Text;
using Entities.LevelUpPerks;
using Modules;
using TMPro;
using UI.HUD_Elements.PilotProgression;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotJoinRequest
{
	public class PilotJoinRequestSelectButton : MonoBehaviour
	{
		[SerializeField] private Image _imgPilotPortrait;

		[SerializeField] private TMP_Text _textPilotName;

		[SerializeField] private TMP_Text _textPilotDescription;
	
		[SerializeField] private TMP_Text _textPilotLevel;

		[SerializeField] private UiPilotPerkIcon[] _perkIcons;

		private Modules.PilotEntity _pilot;

		private PilotJoinRequestPopupBehaviour _joinPopup;

		public void Init(PilotJoinRequestPopupBehaviour joinPopup, PilotEntity pilot)
		{
			_pilot = pilot;
			_joinPopup = joinPopup;

			_imgPilotPortrait.sprite = RepresentationPool.instance.GetPilotBigUISprites(pilot.ID);
			_textPilotName.text = pilot.GetPilotName(ref _textPilotName);
			_textPilotLevel.SetTextFormat("Lvl {0}", pilot.pilotLevel);

			// The cast requires the description label to be a TextMeshProUGUI; any other TMP_Text
			// subtype throws InvalidCastException here.
			TextMeshProUGUI autoAlignmentObject = (TextMeshProUGUI)_textPilotDescription;
			// With a nonzero permanent upgrade effect, the number and a percent sign are prefixed
			// to the description key before localization; an effect of 10 gives "10% " followed by
			// the key.
			if (pilot.GetPermanentUpgradeCuantitativeEffect() == 0)
			{
				_textPilotDescription.SetText(LocalizationManager.GetLocalizedValue(pilot.Data.description, autoAlignmentObject, true));
			}
			else
			{
				string description = ZString.Concat(pilot.GetPermanentUpgradeCuantitativeEffect(), "% ", pilot.Data.description);
				_textPilotDescription.SetText(LocalizationManager.GetLocalizedValue(description, autoAlignmentObject, true));
			}
			
			// Perk icons follow the same fill-then-hide rule as the replacement button, but no
			// perk row root is toggled here.
			int availablePerksAmount = pilot.CountPerks();
			for (int i = 0; i < _perkIcons.Length; i++)
			{
				if (i >= availablePerksAmount)
				{
					_perkIcons[i].gameObject.SetActive(false);
				}
				else
				{
					LevelUpPerk perk = pilot.GetPerk(i);
					_perkIcons[i].gameObject.SetActive(true);
					_perkIcons[i].SetPerk(perk);
				}
			}
		}

		/// <summary>
		/// This is the event that triggers when the pilot info is clicked. (usually on UI portraits)
		/// </summary>
		public void OnButtonClick()
		{
			_joinPopup.OnPilotSelectedToJoin(_pilot);
		}
	}
}
