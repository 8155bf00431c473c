/*
 * Drives the menu for swapping one equipped module for another from the inventory. Init stores the
 * module being changed and the inventory, spawns a 3D preview overlay under MasterController,
 * shows a locked button for the current module and fills the list with inventory buttons of the
 * same kind: weapons, abilities or cores. Each list entry gets a reference to this menu.
 * SelectModuleButton records the picked module, and ShowModuleToReplaceInfo shows it beside the
 * current one and in the overlay. Confirming removes the picked module from its inventory list,
 * hands the current module to the inventory's AddEquipment, and destroys the overlay and the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DeckRX.ZaltaVio;

public class ModuleSubstitutionBehaviourMenu : MonoBehaviour
{
    InventoryEntity myInventory;
    public GameObject modulesPanel;
    public MbsButton selectButton;
    public Button confirmButton;
    /// <summary>
    /// The equipped module being swapped out. Its kind decides which inventory list is shown and
    /// which is edited.
    /// </summary>
    Modules.ModuleEntity moduleToChange;
    [HideInInspector] public GameObject modulesToChangeGO;
    public GameObject modulesToChangePos;

    /// <summary>
    /// Module picked from the inventory list. It is set only through SelectModuleButton, so
    /// ConfirmSubstitutionModule relies on a pick having been made first.
    /// </summary>
    Modules.ModuleEntity moduleToReplace;
    [HideInInspector] public GameObject modulesToReplaceGO;
    public GameObject modulesToReplacePos;

    [SerializeField] GameObject confirmChangePanel;



    /// <summary>
    /// Inventory buttons currently in the list, kept so ClearScrollRect can destroy them before the
    /// list is rebuilt.
    /// </summary>
    List<GameObject> currentButtons = new List<GameObject>();

    /// <summary>
    /// 3D preview of the modules, created by Init and destroyed when this menu closes.
    /// </summary>
    [HideInInspector] public ModuleSubstitutionModulesVisualization cameraOverlayMechGarage;

    public void Init(Modules.ModuleEntity _moduleToChange, InventoryEntity _myInventory)
    {
        moduleToChange = _moduleToChange;
        myInventory = _myInventory;

        // The overlay is parented to the MasterController object rather than to this menu, so
        // closing the menu has to destroy it explicitly.
        cameraOverlayMechGarage = Instantiate(RepresentationPool.instance.prefab_CameraOverlayParentModuleSubstitution, MasterController.Instance.transform).GetComponent<ModuleSubstitutionModulesVisualization>();
        cameraOverlayMechGarage.Init(moduleToChange);

        ShowModuleToChangeInfo(moduleToChange);
        ShowInventory(moduleToChange);

        selectButton.interactable = false;
    }

    void ClearScrollRect()
    {
        for (int i = 0; i < currentButtons.Count; i++)
        {
            Destroy(currentButtons[i]);
        }
        currentButtons.Clear();
    }

    /// <summary>
    /// Replaces any earlier display of the current module with a fresh button. Weapons and
    /// abilities use the same attack-module prefab; the two branches differ only in the type they
    /// test. The button is made non-interactable so it only displays the module.
    /// </summary>
    public void ShowModuleToChangeInfo(Modules.ModuleEntity moduleToChangeInfo)
    {
        if (modulesToChangeGO != null)
        {
            Destroy(modulesToChangeGO);
        }

        if (moduleToChangeInfo is Modules.AttackModuleEntity)
        {
            Modules.AttackModuleEntity attackModuleToChangeInfo = moduleToChangeInfo as Modules.AttackModuleEntity;
            if (attackModuleToChangeInfo.attackType == Modules.AttackModuleType.Weapon)
            {
                modulesToChangeGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, modulesToChangePos.transform);
                modulesToChangeGO.GetComponent<AttackModuleButtonBehaviour>().Init(attackModuleToChangeInfo, true, false);
            }
            else if (attackModuleToChangeInfo.attackType == Modules.AttackModuleType.Ability)
            {
                modulesToChangeGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, modulesToChangePos.transform);
                modulesToChangeGO.GetComponent<AttackModuleButtonBehaviour>().Init(attackModuleToChangeInfo, true, false);
            }
        }
        else if (moduleToChangeInfo is Modules.CoreModuleEntity)
        {
            modulesToChangeGO = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton, modulesToChangePos.transform);
            modulesToChangeGO.GetComponent<CoreModuleButtonBehaviour>().Init(moduleToChangeInfo as Modules.CoreModuleEntity, true, false);
        }

        modulesToChangeGO.GetComponent<Button>().interactable = false;

    }

    /// <summary>
    /// Rebuilds the list from scratch, with one SubstitutionModule button per entry in the
    /// inventory list matching the module's kind. An empty inventory list leaves the panel empty.
    /// Each button is handed this menu.
    /// </summary>
    public void ShowInventory(Modules.ModuleEntity moduleToShow)
    {
        ClearScrollRect();

        if (moduleToShow is Modules.AttackModuleEntity)
        {
            Modules.AttackModuleEntity attackModuleToShow = moduleToShow as Modules.AttackModuleEntity;

            if (attackModuleToShow.attackType == Modules.AttackModuleType.Weapon)
            {
                for (int i = 0; i < myInventory.availableWeapons.Count; i++)
                {
                    GameObject go = Instantiate(RepresentationPool.instance.prefab_SubstitutionModuleButton, modulesPanel.transform);
                    go.GetComponent<SubstitutionModule>().Init(myInventory.availableWeapons[i], this);
                    currentButtons.Add(go);
                }
            }
            else if (attackModuleToShow.attackType == Modules.AttackModuleType.Ability)
            {
                for (int i = 0; i < myInventory.availableAbilities.Count; i++)
                {
                    GameObject go = Instantiate(RepresentationPool.instance.prefab_SubstitutionModuleButton, modulesPanel.transform);
                    go.GetComponent<SubstitutionModule>().Init(myInventory.availableAbilities[i], this);
                    currentButtons.Add(go);
                }
            }
        }
        else if (moduleToShow is Modules.CoreModuleEntity)
        {
            for (int i = 0; i < myInventory.availableCores.Count; i++)
            {
                GameObject go = Instantiate(RepresentationPool.instance.prefab_SubstitutionModuleButton, modulesPanel.transform);
                go.GetComponent<SubstitutionModule>().Init(myInventory.availableCores[i], this);
                currentButtons.Add(go);
            }
        }
    }

    /// <summary>
    /// Shows the picked module the same way as the current one, and also passes it to the overlay
    /// to be shown as the alternative model.
    /// </summary>
    public void ShowModuleToReplaceInfo(Modules.ModuleEntity moduleToReplaceInfo)
    {
        if (modulesToReplaceGO != null)
        {
            Destroy(modulesToReplaceGO);
        }

        if (moduleToReplaceInfo is Modules.AttackModuleEntity)
        {
            Modules.AttackModuleEntity attackModuleToReplaceInfo = moduleToReplaceInfo as Modules.AttackModuleEntity;
            if (attackModuleToReplaceInfo.attackType == Modules.AttackModuleType.Weapon)
            {
                modulesToReplaceGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, modulesToReplacePos.transform);
                modulesToReplaceGO.GetComponent<AttackModuleButtonBehaviour>().Init(attackModuleToReplaceInfo, true, false);
            }
            else if (attackModuleToReplaceInfo.attackType == Modules.AttackModuleType.Ability)
            {
                modulesToReplaceGO = Instantiate(RepresentationPool.instance.prefab_EquippedAttackModuleButton, modulesToReplacePos.transform);
                modulesToReplaceGO.GetComponent<AttackModuleButtonBehaviour>().Init(attackModuleToReplaceInfo, true, false);
            }
        }
        else if (moduleToReplaceInfo is Modules.CoreModuleEntity)
        {
            modulesToReplaceGO = Instantiate(RepresentationPool.instance.prefab_EquippedCoreModuleButton, modulesToReplacePos.transform);
            modulesToReplaceGO.GetComponent<CoreModuleButtonBehaviour>().Init(moduleToReplaceInfo as Modules.CoreModuleEntity, true, false);
        }

        modulesToReplaceGO.GetComponent<Button>().interactable = false;

        cameraOverlayMechGarage.InstantiateOtherModuleToVisualize(moduleToReplaceInfo);

    }

    /// <summary>
    /// Leaves the inventory untouched. DestroyGO is called on the overlay before the overlay
    /// component and this menu's object are destroyed.
    /// </summary>
    public void ExitWithoutChanges()
    {
        cameraOverlayMechGarage.DestroyGO();
        Destroy(cameraOverlayMechGarage);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The list that loses the picked module is chosen by the kind of the module being changed, not
    /// the picked one. List.Remove drops only the first matching entry and does nothing if none
    /// matches.
    /// </summary>
    public void ConfirmSubstitutionModule()
    {
        if (moduleToChange is Modules.AttackModuleEntity)
        {
            Modules.AttackModuleEntity attackModuleToChange = moduleToChange as Modules.AttackModuleEntity;
            Modules.AttackModuleEntity attackModuleToReplace = moduleToReplace as Modules.AttackModuleEntity;
            if (attackModuleToChange.attackType == Modules.AttackModuleType.Weapon)
            {
                myInventory.availableWeapons.Remove(attackModuleToReplace);
            }
            else if (attackModuleToChange.attackType == Modules.AttackModuleType.Ability)
            {
                myInventory.availableAbilities.Remove(attackModuleToReplace);
            }
        }
        else if (moduleToChange is Modules.CoreModuleEntity)
        {
            myInventory.availableCores.Remove(moduleToReplace as Modules.CoreModuleEntity);
        }

        // The module being swapped out goes back into the inventory through AddEquipment after the
        // picked one has left it.
        myInventory.AddEquipment(moduleToChange);
        cameraOverlayMechGarage.DestroyGO();
        Destroy(cameraOverlayMechGarage);
        Destroy(this.gameObject);
    }

    public void ShowOrHideConfirmChangeModulePanel(bool haveToShow)
    {
        confirmChangePanel.SetActive(haveToShow);
    }

    /// <summary>
    /// Only records the pick. The display is done separately by ShowModuleToReplaceInfo.
    /// </summary>
    public void SelectModuleButton(Modules.ModuleEntity _moduleToReplace)
    {
        moduleToReplace = _moduleToReplace;
    }


}
