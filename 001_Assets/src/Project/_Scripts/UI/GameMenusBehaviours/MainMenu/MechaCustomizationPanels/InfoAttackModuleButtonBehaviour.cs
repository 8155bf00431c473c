/*
 * Fills an info button for one attack module. Init stores the module in the public moduleInButton
 * field, sets the sprite, localized name and description, initializes the level panel, and tints
 * the icon background by weapon or ability type.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BraraVio.Unity.Runtime.Utils;

public class InfoAttackModuleButtonBehaviour : MonoBehaviour
{
    /// <summary>
    /// Typed as the base ModuleEntity, so after Init it holds the attack module but needs a cast to
    /// reach attack fields.
    /// </summary>
    public ModuleEntity moduleInButton;
    [Header("UI Elements")]
    [SerializeField] private Image ModuleButtonImage;
    [SerializeField] private TextMeshProUGUI ModuleNameText;
    [SerializeField] private TextMeshProUGUI ModuleDescriptionText;
    [SerializeField] private ModuleLevelUIPanelBehaviour moduleLevelBehaviour;
    [SerializeField] private Image moduleTypeIcon;
    [SerializeField] private Image _moduleIconBackground;

    [Header("Colors")]
    [SerializeField] private Color _iconTintDefault;
    [SerializeField] private Color _iconTintWeapon;
    [SerializeField] private Color _iconTintAbility;
    [Header("Other")]

    public GameObject moduleTypeGO, newModuleFeedback;

    public void Init(Modules.AttackModuleEntity currentModule)
    {
        moduleInButton = currentModule;
        ModuleButtonImage.sprite = RepresentationPool.instance.GetMechaUISprites(currentModule.ID);
        ModuleNameText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.moduleName, ModuleNameText));

        ModuleDescriptionText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.description, ModuleDescriptionText));
        moduleLevelBehaviour.Init(currentModule);

        // The background tint depends only on the attack type; any other type leaves the color as
        // it was.
        if (currentModule.attackType == AttackModuleType.Weapon)
        {
            _moduleIconBackground.color = _iconTintWeapon;
        }
        else if (currentModule.attackType == AttackModuleType.Ability)
        {
            _moduleIconBackground.color = _iconTintAbility;
        }
    }
}
