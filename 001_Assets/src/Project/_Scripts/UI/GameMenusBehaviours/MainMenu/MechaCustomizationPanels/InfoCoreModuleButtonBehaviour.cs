/*
 * Fills an info button for one core module. Init stores the module in moduleInButton, sets the
 * sprite, localized name and description, initializes the level panel, and applies one fixed
 * background tint.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BraraVio.Unity.Runtime.Utils;

public class InfoCoreModuleButtonBehaviour : MonoBehaviour
{
    public ModuleEntity moduleInButton;
    [SerializeField] private Image ModuleButtonImage;
    [SerializeField] private TextMeshProUGUI ModuleNameText;
    [SerializeField] private TextMeshProUGUI ModuleDescriptionText;
    [SerializeField] private ModuleLevelUIPanelBehaviour moduleLevelBehaviour;
    public GameObject moduleTypeGO, newModuleFeedback;
    [SerializeField] private Image moduleTypeIcon;
    [SerializeField] private Image _moduleIconBackground;
    [SerializeField] private Color _moduleIconTint;

    public void Init(Modules.CoreModuleEntity currentModule)
    {
        moduleInButton = currentModule;
        ModuleButtonImage.sprite = RepresentationPool.instance.GetMechaUISprites(currentModule.ID);
        ModuleNameText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.moduleName, ModuleNameText));
        ModuleDescriptionText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.description, ModuleDescriptionText));

        moduleLevelBehaviour.Init(currentModule);

        // Every core module gets the same tint from the inspector, unlike the attack info button,
        // which picks the tint by type.
        _moduleIconBackground.color = _moduleIconTint;
    }
}
