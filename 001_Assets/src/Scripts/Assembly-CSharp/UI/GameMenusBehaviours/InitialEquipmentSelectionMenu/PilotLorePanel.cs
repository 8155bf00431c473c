/*
 * Extends the pilot stat panel with the pilot's portrait, name, backstory and description text.
 * The stats come from the base call first. The portrait, name and lore are filled whether or not
 * the pilot is unlocked.
 */
using Modules;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class PilotLorePanel : PilotStatsPanel
    {
        [SerializeField] private Image _pilotPortraitImage;
        [SerializeField] private TextMeshProUGUI _pilotNameText;
        [SerializeField] private TextMeshProUGUI _pilotDescriptionText;
        [SerializeField] private TextMeshProUGUI _pilotBackstoryText;

        public override void ShowPilotInfo(PilotEntity currentPilotSelected, bool unlocked)
        {
            base.ShowPilotInfo(currentPilotSelected, unlocked);
            _pilotPortraitImage.sprite = RepresentationPool.instance.GetPilotBigUISprites(currentPilotSelected.ID);
            _pilotNameText.text = currentPilotSelected.GetPilotName(ref _pilotNameText);
            _pilotBackstoryText.SetText(
                LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.backstory, _pilotBackstoryText));
            // With no permanent upgrade effect, the description key is localized as it is.
            // Otherwise the effect and "% " are put in front of it, so an effect of 10 and key K
            // give "10% K", and that combined string is what gets passed to the localizer.
            if (currentPilotSelected.GetPermanentUpgradeCuantitativeEffect() == 0)
            {
                _pilotDescriptionText.SetText(LocalizationManager.GetLocalizedValue(
                    currentPilotSelected.Data.description, _pilotDescriptionText, true));
                return;
            }

            string modifiedAbility = Cysharp.Text.ZString.Concat(
                    currentPilotSelected.GetPermanentUpgradeCuantitativeEffect(), 
                    "% ", currentPilotSelected.Data.description);

            _pilotDescriptionText.SetText(
                LocalizationManager.GetLocalizedValue(
                    modifiedAbility,
                    _pilotDescriptionText, true));
        }
    }
}
