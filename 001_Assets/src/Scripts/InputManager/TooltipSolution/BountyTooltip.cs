/*
 * Styles a module-type label and icon for a selected module. Weapon attack modules, ability attack
 * modules and core modules each get their own parsed HTML color, a localized type name and an icon
 * sprite from the representation pool. The chosen color is then applied to both the text and the
 * icon.
 */
using Modules;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BountyTooltip : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI moduleTypeText;
    [SerializeField]
    private Image moduleTypeIcon;
    private Color colorToUse;

    public void Init(ModuleEntity _moduleSelected)
    {
        // Other module kinds, and attack modules of other types, change neither the text nor the
        // icon. Because colorToUse is a field, they are tinted with the last color parsed, or with
        // the default color on a first call.
        if (_moduleSelected is AttackModuleEntity)
        {
            AttackModuleEntity currentAttackModule = _moduleSelected as AttackModuleEntity;
            if (currentAttackModule.attackType == AttackModuleType.Weapon)
            {
                ColorUtility.TryParseHtmlString("#f8655c", out colorToUse);
                moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("weapon", moduleTypeText));
                moduleTypeIcon.sprite = RepresentationPool.instance.uiSprPrimaryWeaponModuleIconType;
            }
            else if (currentAttackModule.attackType == AttackModuleType.Ability)
            {
                ColorUtility.TryParseHtmlString("#BE5AFF", out colorToUse);
                moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("ability", moduleTypeText));
                moduleTypeIcon.sprite = RepresentationPool.instance.uiSprSpecialAbilityModuleIconType;
            }
        }
        else if (_moduleSelected is CoreModuleEntity)
        {
            ColorUtility.TryParseHtmlString("#5cf8b3", out colorToUse);
            moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("core", moduleTypeText));
            moduleTypeIcon.sprite = RepresentationPool.instance.uiSprCoreModuleIconType;
        }

        moduleTypeText.color = colorToUse;
        moduleTypeIcon.color = colorToUse;
    }
}
