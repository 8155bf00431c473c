/*
 * Garage portrait that selects its mecha. Init stores the mecha, the menu and the portrait index,
 * and SelectThisMecha and RefreshImages both read them, so Init must come first. Selecting pushes
 * this portrait's index and mecha into the menu, keeps the inventory panel closed if it started
 * closed, and destroys any module being compared.
 */
using UnityEngine;
using Characters;
using UnityEngine.UI;

public class GaragePortrait : MonoBehaviour
{
    public GameObject mechaImage;
    public GameObject pilotImage;
    [SerializeField]
    public GameObject selectedFeedback;

    private MechaEntity mechaInGarage;
    private GarageMenuBehaviour garageMenu;
    private bool shouldCloseInventory;
    private int portraitOrder;

    public void Init(MechaEntity myMechaInGarage, GarageMenuBehaviour myGarageMenu, int _portraitOrder)
    {
        mechaInGarage = myMechaInGarage;
        garageMenu = myGarageMenu;
        portraitOrder = _portraitOrder;
    }

    public void SelectThisMecha()
    {
        // Takes note of whether the inventory panel was closed before the menu calls below, so it
        // can be closed again afterwards.
        if (!garageMenu.inventoryPanel.activeSelf)
        {
            shouldCloseInventory = true;
        }
        else
        {
            shouldCloseInventory = false;
        }

        // Saves the model's current rotation before the menu switches to the new mecha.
        garageMenu.currentRotation = garageMenu.mechaModel.transform.rotation;
        garageMenu.currentMechaInt = portraitOrder;
        garageMenu.SelectMechaToCustomize(mechaInGarage);
        garageMenu.RefreshMechaStats(mechaInGarage);
        garageMenu.portraitOrderToSelectModule = portraitOrder;
        garageMenu.SelectMechaFromPortrait();

        garageMenu.ShowPortraitFeedback();

        if (shouldCloseInventory)
        {
            garageMenu.inventoryPanel.SetActive(false);
        }

        if(garageMenu.comparingModuleGO != null)
        {
            Destroy(garageMenu.comparingModuleGO);
        }
    }

    public void RefreshImages()
    {
        // The mecha icon depends on both its ID and its selected color. The pilot icon comes from
        // the equipped pilot's ID.
        mechaImage.GetComponent<Image>().sprite = RepresentationPool.instance.GetMechaUISpritesIcons(mechaInGarage.iD, mechaInGarage.currentMechaColorSelected);
        pilotImage.GetComponent<Image>().sprite = RepresentationPool.instance.GetUISpritesRepresentation(mechaInGarage.EquippedPilot.ID);
    }
}
