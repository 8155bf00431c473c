/*
 * Acts as one entry in the module substitution menu. Init stores the module and menu and sets the
 * icon by module ID. It also wires the MbsButton found on the same GameObject so that gaining
 * focus shows a tooltip with the module's name and description, and losing focus hides it. Finally
 * it sets up the level panel. Pressing tells the menu this module is chosen, shows its replacement
 * info and makes the menu's select button interactable.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class SubstitutionModule : MonoBehaviour
{
    [SerializeField] public GameObject selectedImage;
    [SerializeField] ModuleLevelUIPanelBehaviour moduleLevelBehaviour;

    [SerializeField] Image myImage;
    public ModuleEntity moduleEntity;
    ModuleSubstitutionBehaviourMenu substitutionMenuManager;
    DeckRX.ZaltaVio.MbsButton selectModuleButton;
    public GameObject equippedIcon;

    public void Init(ModuleEntity _myModule, ModuleSubstitutionBehaviourMenu _substitutionMenuManager)
    {
        moduleEntity = _myModule;
        myImage.sprite = RepresentationPool.instance.GetMechaUISprites(_myModule.ID);

        substitutionMenuManager = _substitutionMenuManager;

        selectModuleButton = GetComponent<DeckRX.ZaltaVio.MbsButton>();
        selectModuleButton.onFocusGained = () => TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltip(transform, 0, _myModule.Data.moduleName, _myModule.Data.description, 50f, -150f, 50f);
        selectModuleButton.onFocusLost = () => TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip();

        moduleLevelBehaviour.Init(_myModule);
    }

    public void OnButtonPressed()
    {
        substitutionMenuManager.SelectModuleButton(moduleEntity);
        substitutionMenuManager.ShowModuleToReplaceInfo(moduleEntity);
        substitutionMenuManager.selectButton.interactable = true;
    }
}
