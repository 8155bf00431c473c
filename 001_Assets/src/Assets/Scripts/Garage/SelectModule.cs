using Modules;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A module button of the garage inventory: shows the module, compares it with the equipped one and chooses it to equip.
/// </summary>
public class SelectModule : MonoBehaviour
{
    [SerializeField] public GameObject selectedImage;
    [SerializeField] GameObject equippedIcon;
    [SerializeField] Image moduleImage;
    [SerializeField] ModuleLevelUIPanelBehaviour moduleLevelBehaviour;

    public ModuleEntity moduleEntity;
    GarageMenuBehaviour garageMenu;

    public void Init(ModuleEntity _moduleEntity, GarageMenuBehaviour _garageMenu)
    {
        moduleEntity = _moduleEntity;
        garageMenu = _garageMenu;

        moduleImage.sprite = RepresentationPool.instance.GetMechaUISprites(moduleEntity.ID);
        moduleLevelBehaviour.Init(moduleEntity);
        selectedImage.SetActive(false);
        ShowHideEquippedIcon(false);

        Button button = GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnButtonPressed);
    }

    public void ShowHideEquippedIcon(bool hasToShow)
    {
        equippedIcon.SetActive(hasToShow);
    }

    /// <summary>
    /// Compares this module with the one the mecha has equipped (used when a controller moves over the buttons).
    /// </summary>
    public void ShowInControllerInfo()
    {
        garageMenu.CompareModules(GetEquippedModule(), moduleEntity);
        garageMenu.cameraOverlayMechGarage.InstantiateOtherModuleToVisualize(moduleEntity);
    }

    void OnButtonPressed()
    {
        garageMenu.nextModuleToEquip = moduleEntity;
        garageMenu.ShowNextModuleToEquipSelected();
        ShowInControllerInfo();
        garageMenu.equipButton.interactable = moduleEntity != GetEquippedModule();

        TemporalSingleton<MasterController>.Instance.tutorialManager?.ProgressInActiveTutorialObjective("garageNewWeaponSelect_ID");

        //With a controller there is no equip button: pressing the module equips it
        if (!InputManager.instance.IsControllingWithMouse && garageMenu.equipButton.interactable)
        {
            garageMenu.OnEquipButtonClicked();
        }
    }

    ModuleEntity GetEquippedModule()
    {
        if (moduleEntity is AttackModuleEntity attackModule)
        {
            return attackModule.attackType == AttackModuleType.Ability
                ? garageMenu.currentMechaEntity.equippedAbilityEntity
                : garageMenu.currentMechaEntity.equippedWeaponEntity;
        }

        return garageMenu.currentMechaEntity.equippedCoreModuleEntity;
    }
}
