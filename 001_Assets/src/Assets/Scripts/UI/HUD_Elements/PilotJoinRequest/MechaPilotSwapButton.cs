/*
 * Shows one mecha of the run with its current pilot (portrait, name, level and learnt perks) in
 * the swap popup. On press it passes the mecha to the popup's OnPilotSelectedToSwap.
 */
using Characters;
using Cysharp.Text;
using Modules;
using TMPro;
using UI.HUD_Elements.PilotProgression;
using UnityEngine;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotJoinRequest
{
	/// <summary>
	/// A mecha of the run and its pilot in the pilot swap popup; pressing it swaps pilots with the mecha being customized.
	/// </summary>
	public class MechaPilotSwapButton : MonoBehaviour
	{
		[SerializeField] private Image _imgPilot;

		[SerializeField] private Image _imgMecha;

		[SerializeField] private TMP_Text _txtPilotName;

		[SerializeField] private TMP_Text _txtPilotLevel;

		[SerializeField] private UiPilotPerkIcon[] _perkIcons;

		[SerializeField] private Button _selectButton;

		private MechaPilotSwapPopupBehaviour _swapPopup;

		private MechaEntity _mecha;

		public void Init(MechaPilotSwapPopupBehaviour swapPopup, MechaEntity mecha)
		{
			_swapPopup = swapPopup;
			_mecha = mecha;

			// Listeners are cleared before adding, so a button that is initialized again still
			// calls OnSelectButton once per press.
			_selectButton.onClick.RemoveAllListeners();
			_selectButton.onClick.AddListener(OnSelectButton);

			PilotEntity pilot = mecha.EquippedPilot;
			_imgPilot.sprite = RepresentationPool.instance.GetPilotBigUISprites(pilot.ID);
			_imgMecha.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(mecha.iD, mecha.currentMechaColorSelected);
			_txtPilotName.text = pilot.GetPilotName(ref _txtPilotName);
			_txtPilotLevel.SetTextFormat("Lvl {0}", pilot.pilotLevel);

			// One icon per perk, up to the number of icons. Example: with 5 icons and 2 perks,
			// icons 0 and 1 show perks 0 and 1 and icons 2 to 4 are hidden; perks beyond the icon
			// count are not shown.
			int availablePerksAmount = pilot.CountPerks();
			for (int i = 0; i < _perkIcons.Length; i++)
			{
				_perkIcons[i].gameObject.SetActive(i < availablePerksAmount);
				if (i < availablePerksAmount)
				{
					_perkIcons[i].SetPerk(pilot.GetPerk(i));
				}
			}
		}

		private void OnSelectButton()
		{
			_swapPopup.OnPilotSelectedToSwap(_mecha);
		}
	}
}
