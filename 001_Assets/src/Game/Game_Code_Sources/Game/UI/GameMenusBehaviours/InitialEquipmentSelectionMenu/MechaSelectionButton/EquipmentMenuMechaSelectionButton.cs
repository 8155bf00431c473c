/*
 * Drives one mecha card in the initial equipment menu; there is one card per slot. Init stores the
 * mecha, its slot (posPlaced 0, 1 or 2, which picks the left, middle or right sprites) and the
 * shared menu behaviour. It then sets the idle frame colour and the slot sprites, and fills the
 * panels and icons from the mecha. Cards coordinate only through the menu behaviour. It holds the
 * card last clicked (myButtonClicked) and the slot whose mecha rotates (posMechaToRotate, slot
 * plus one, with 0 meaning none). Hover swaps in highlight sprites, and pressing opens the
 * customize menu for this card.
 */
using Characters;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.MechaSelectionButton;
using UnityEngine;
using UnityEngine.UI;
using DeckRX.ZaltaVio;
using Backend;
using System.Collections.Generic;
using Modules;

public class EquipmentMenuMechaSelectionButton : MonoBehaviour
{
    /// <summary>
    /// Passed to ShowMenu when the card is pressed.
    /// </summary>
    public int index;

    InitialEquipmentMenuSummary _summary;

    InitialEquipmentSelectionMenuBehaviour equipmentSelectionMenuBehaviour;

    public MechaEntity myMecha;

        #region Mecha Panel Settings
        [Header("Mecha Preview")]
    [SerializeField] Image _mechaFrame;
    [SerializeField] Color _mechaFrameColorIdle;
    [SerializeField] Color _mechaFrameColorHighlight;

    [SerializeField] EquipmentMenuMechaSelectionButton_Mecha _panelMecha;
    [SerializeField] EquipmentMenuMechaSelectionButton_Stats _panelStats;
    [SerializeField] Image pilotIcon;
    [SerializeField] Image mechaIcon;
    [SerializeField] Image backgroundImage;

    [Space]
    [SerializeField] Image moduleWeapon;
    [SerializeField] Image moduleSpecialWeapon;
    [SerializeField] Image moduleCore;

    [Space]
    public Button editButton;
    public MbsButton randomizeButton;

    [HideInInspector]
    public int posPlaced;


    InitialEquipmentMechasCameras mechasCameras;
    #endregion

    #region Backgrounds Frame Settings
    [Header("Backgrounds & Highlights")]
    [SerializeField] Sprite leftSideBackground;
    [SerializeField] Sprite leftSideBackgroundHighlight;
    [SerializeField] Sprite midBackground;
    [SerializeField] Sprite midBackgroundHighlight;
    [SerializeField] Sprite rightSideBackground;
    [SerializeField] Sprite rightSideBackgroundHighlight;

    [Space]
    [SerializeField] Image backgroundContainerImage;
    [SerializeField] Sprite leftSideBackgroundContainer;
    [SerializeField] Sprite midBackgroundContainer;
    [SerializeField] Sprite rightSideBackgroundContainer;
    #endregion

    /// <summary>
    /// Must run before either button of this card can take UI selection, because Update then
    /// dereferences the menu behaviour stored here.
    /// </summary>
    public void Init(int _index, MechaEntity _myMecha, InitialEquipmentMenuSummary panelSummary, InitialEquipmentSelectionMenuBehaviour _equipmentSelectionMenuBehaviour, int _posPlaced, InitialEquipmentMechasCameras _mechasCameras)
    {
        index = _index;
        myMecha = _myMecha;

        _summary = panelSummary;
        equipmentSelectionMenuBehaviour = _equipmentSelectionMenuBehaviour;

        posPlaced = _posPlaced;

        mechasCameras = _mechasCameras;
        _mechaFrame.color = _mechaFrameColorIdle;
        UpdateBackgrounds();
        UpdateInfo();
    }

    /// <summary>
    /// Each frame, if this card's edit or randomize button has UI selection, this card claims
    /// myButtonClicked. A different card that held it first has its mecha rotation and hover
    /// highlight reset.
    /// </summary>
    public void Update()
    {
        if (MasterUI.Instance.CheckIfGoIsSelected(editButton.gameObject) || MasterUI.Instance.CheckIfGoIsSelected(randomizeButton.gameObject))
        {
            if (equipmentSelectionMenuBehaviour.myButtonClicked != null && equipmentSelectionMenuBehaviour.myButtonClicked != this)
            {
                equipmentSelectionMenuBehaviour.myButtonClicked.ResetMechaToRotate();
                equipmentSelectionMenuBehaviour.myButtonClicked.ResetBackgroundOnHover();
            }
            equipmentSelectionMenuBehaviour.myButtonClicked = this;
        }
    }

    /// <summary>
    /// Sets both the card background and its container sprite from the slot.
    /// </summary>
    public void UpdateBackgrounds()
    {
        if (posPlaced == 0)
        {
            backgroundImage.sprite = leftSideBackground;
            backgroundContainerImage.sprite = leftSideBackgroundContainer;
        }
        else if (posPlaced == 1)
        {
            backgroundImage.sprite = midBackground;
            backgroundContainerImage.sprite = midBackgroundContainer;
        }
        else if (posPlaced == 2)
        {
            backgroundImage.sprite = rightSideBackground;
            backgroundContainerImage.sprite = rightSideBackgroundContainer;
        }
    }

    public void UpdateInfo()
    {
        _panelMecha.UpdateInfo(myMecha, posPlaced);
        // Looks up the pilot icon by pilot ID, the mecha icon by mecha ID and chosen colour, and
        // each module icon by its ID. It expects a pilot and all three modules to be equipped.
        pilotIcon.sprite = RepresentationPool.instance.GetUISpritesRepresentation(myMecha.EquippedPilot.ID);
        mechaIcon.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(myMecha.iD, myMecha.currentMechaColorSelected);
        moduleWeapon.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedWeaponEntity.ID);
        
        moduleSpecialWeapon.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedAbilityEntity.ID);
        moduleCore.sprite = RepresentationPool.instance.GetMechaUISprites(myMecha.equippedCoreModuleEntity.ID);
        _panelStats.UpdateInfo(myMecha);
    }

    public void OnButtonPressed()
    {
        // Clears the hover highlight before handing control to the menu.
        ResetBackgroundOnHover();

        equipmentSelectionMenuBehaviour.myButtonClicked = this;
        equipmentSelectionMenuBehaviour.ShowMenu(index, this);
        // The unit name takes the slot counted from 1; for example, posPlaced 2 shows unit 3.
        equipmentSelectionMenuBehaviour.SetUnitName(true, posPlaced + 1);
        equipmentSelectionMenuBehaviour.SelectMechaToCustomize();
        List<PackData> packs = IgnitedSteelUnlocks.GetUnlockedPacks();
        for (int i = 0; i < packs.Count; i++)
        {
            if (packs[i].ID == myMecha.MyPackEntity.ID)
            {
                break;
            }
        }
    }

    public void OpenHangar()
    {
        // Plays the hangar door state by name on the menu's shared animator.
        equipmentSelectionMenuBehaviour.hangarAnimator.Play("HangarDoorOpening");
    }

    public void RandomizeMecha()
    {
        SoundManager.Instance.PlaySound("UI_RandomizeMech_sound");
        // The menu replaces myMecha through the out parameter, so the UpdateInfo call after it
        // redraws the card with the new mecha.
        equipmentSelectionMenuBehaviour.RandomizeMecha(posPlaced, out myMecha);
        UpdateInfo();
    }

    public void SetNewBackgroundOnHover()
    {
        // Only the card background changes on hover; the container sprite keeps its slot sprite.
        _mechaFrame.color = _mechaFrameColorHighlight;
        if (posPlaced == 0)
        {
            backgroundImage.sprite = leftSideBackgroundHighlight;
        }
        else if (posPlaced == 1)
        {
            backgroundImage.sprite = midBackgroundHighlight;
        }
        else if (posPlaced == 2)
        {
            backgroundImage.sprite = rightSideBackgroundHighlight;
        }
    }

    public void ResetBackgroundOnHover()
    {
        _mechaFrame.color = _mechaFrameColorIdle;
        if (posPlaced == 0)
        {
            backgroundImage.sprite = leftSideBackground;
        }
        else if (posPlaced == 1)
        {
            backgroundImage.sprite = midBackground;
        }
        else if (posPlaced == 2)
        {
            backgroundImage.sprite = rightSideBackground;
        }
    }

    public void SetMechaToRotate()
    {
        equipmentSelectionMenuBehaviour.posMechaToRotate = 0; 
        // Stores the slot plus one so that 0 stays free for "none". For example, posPlaced 0
        // stores 1, which InitialEquipmentMechasCameras maps back to camera index 0.
        equipmentSelectionMenuBehaviour.posMechaToRotate = posPlaced + 1;
    }

    public void ResetMechaToRotate()
    {
        // Setting 0 stops all rotation. If the cameras exist, their rotations are reset; otherwise
        // the menu is asked to set them up.
        equipmentSelectionMenuBehaviour.posMechaToRotate = 0;
        if (equipmentSelectionMenuBehaviour.mechasCameras != null) equipmentSelectionMenuBehaviour.mechasCameras.ResetRotations();
        else equipmentSelectionMenuBehaviour.InitMechasCameras();
    }
}
