/*
 * Level-up popup. Show stores the mecha, pilot and callback, fills in the pilot's portrait, name
 * and level, and then offers perks. Each offer asks the pilot to fill one perk per choice slot.
 * Clicking a choice adds that perk and rebuilds the mecha's perk effects. The popup then either
 * offers perks again or, once the pilot has enough perks, calls the callback.
 */
using System;
using Characters;
using Cysharp.Text;
using Entities.LevelUpPerks;
using Entities.LevelUpPerks.Visitors;
using Modules;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotProgression
{
	/// <summary>
	/// A pilot has levelled up: the player chooses one of the offered perks for each level gained.
	/// </summary>
	public class PilotLevelProgressionPopupBehaviour : MonoBehaviour
	{
		[Serializable]
		private struct PerkChoice
		{
			[SerializeField] public Button Button;
			[SerializeField] public UiPilotPerkIcon Icon;
			[SerializeField] public TMP_Text Name;
			[SerializeField] public TMP_Text Description;
		}

		[SerializeField] private Image _imgPilot;

		[SerializeField] private TMP_Text _txtPilotName;

		[SerializeField] private TMP_Text _txtPilotLevel;

		[SerializeField] private PerkChoice[] _perkChoices;

		private MechaEntity _mecha;

		private PilotEntity _pilot;

		private LevelUpPerk[] _offeredPerks;

		private Action _callback;

		public void Show(MechaEntity mecha, PilotEntity pilot, Action callback)
		{
			gameObject.SetActive(true);
			_mecha = mecha;
			_pilot = pilot;
			_callback = callback;

			_imgPilot.sprite = RepresentationPool.instance.GetPilotBigUISprites(pilot.ID);
			_txtPilotName.text = pilot.GetPilotName(ref _txtPilotName);
			_txtPilotLevel.SetTextFormat("Lvl {0}", pilot.pilotLevel);

			OfferPerks();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void OfferPerks()
		{
			_offeredPerks = new LevelUpPerk[_perkChoices.Length];
			_pilot.FillNewPerksChoice(ref _offeredPerks);

			for (int i = 0; i < _perkChoices.Length; i++)
			{
				LevelUpPerk perk = _offeredPerks[i];
				// Slots that the pilot leaves null hide their button, so fewer perks than slots
				// shows fewer choices.
				_perkChoices[i].Button.gameObject.SetActive(perk != null);
				if (perk == null) continue;

				_perkChoices[i].Icon.SetPerk(perk);
				_perkChoices[i].Name.SetText(perk.Name);
				_perkChoices[i].Description.SetText(perk.Description);

				// The index is copied because the lambda would otherwise capture the shared loop
				// variable, and every button would pick the last index. Old listeners are removed
				// so repeated offers don't stack them.
				int perkIndex = i;
				_perkChoices[i].Button.onClick.RemoveAllListeners();
				_perkChoices[i].Button.onClick.AddListener(() => OnPerkSelected(perkIndex));
			}

			_perkChoices[0].Button.Select();
		}

		private void OnPerkSelected(int perkIndex)
		{
			// Effects are cleared before the perk is added and applied again afterwards, so the
			// new perk is included in the mecha's effects.
			new ClearPerksVisitor().ClearPerkEffects(_mecha);
			_pilot.AddPerk(_offeredPerks[perkIndex]);
			new ApplyPerksVisitor().ApplyPerkEffects(_mecha);

			//A pilot knows one perk for each level above the first one
			if (_pilot.CountPerks() < _pilot.pilotLevel - 1)
			{
				// At level 4 the pilot needs 3 perks, so having 2 after this pick offers another
				// round.
				OfferPerks();
				return;
			}

			_callback();
		}
	}
}
