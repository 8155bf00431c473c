/*
 * Fills a pilot info panel from a mecha's equipped pilot: name, localized description, portrait,
 * an optional level label and up to one perk icon per slot.
 */
using Characters;
using Cysharp.Text;
using Modules;
using TMPro;
using UI.HUD_Elements.PilotProgression;
using UnityEngine;
using UnityEngine.UI;

public class PilotFilePanel : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI pilotNameText;
    [SerializeField]
    TextMeshProUGUI pilotDescriptionText;
    [SerializeField]
    Image pilotImage;
    [SerializeField]
    TMP_Text pilotLevelText;
    [SerializeField]
    UiPilotPerkIcon[] _pilotPerkIcons;

    public void UpdatePilotPanel(MechaEntity mechaToUpdate)
    {
        PilotEntity pilotToShowData = mechaToUpdate.EquippedPilot;
        pilotNameText.SetText(pilotToShowData.GetPilotName(ref pilotNameText));
        
        int effectVal = pilotToShowData.GetPermanentUpgradeCuantitativeEffect();
        // A positive effect value is put in front of the description before the lookup. For
        // example, 15 gives "15% " + description, passed with the extra true flag.
        if (effectVal > 0)
        {
            pilotDescriptionText.SetText(LocalizationManager.GetLocalizedValue($"{effectVal}% " + pilotToShowData.Data.description, pilotDescriptionText, true));
        }
        else
        {
            pilotDescriptionText.SetText(LocalizationManager.GetLocalizedValue(pilotToShowData.Data.description, pilotDescriptionText));
        }
        pilotImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(pilotToShowData.ID);

        // The level label and the perk icon array are optional, so the same panel works in layouts
        // without them.
        if(pilotLevelText != null)
        {
            pilotLevelText.SetTextFormat("Lvl {0}", pilotToShowData.pilotLevel);
        }

        if (_pilotPerkIcons != null)
        {
            int totalPerks = pilotToShowData.CountPerks();
            // Shows the first totalPerks icons and hides the rest. For example, 4 icons and 2
            // perks give icons 0 and 1 set and shown, 2 and 3 hidden. Perks beyond the icon count
            // are not displayed.
            for (int i = 0; i < _pilotPerkIcons.Length; i++)
            {
                if (i >= totalPerks)
                {
                    _pilotPerkIcons[i].gameObject.SetActive(false);
                    continue;
                }
                var perk = pilotToShowData.GetPerk(i);
                _pilotPerkIcons[i].gameObject.SetActive(true);
                _pilotPerkIcons[i].SetPerk(perk);
            }
        }
    }
}
