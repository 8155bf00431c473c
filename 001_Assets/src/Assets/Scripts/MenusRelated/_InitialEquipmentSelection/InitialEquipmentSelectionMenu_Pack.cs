/*
 * Pack tab of the equipment menu. Init must come first, since it stores the owning menu and binds
 * the select button. RefreshPacksUI destroys and re-spawns one chip per pack and marks which chips
 * are locked or equipped. Each chip receives the menu and this component, and the highlighting and
 * info methods here set the select button state. Confirming sends the highlighted pack to the
 * menu's SelectPack and plays tween sequence 2.
 */
using System;
using System.Collections.Generic;
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentSelectionMenu_Pack : MonoBehaviour
    {
        
        [SerializeField] public Button selectButtonPack;
        
        [SerializeField] public GameObject packsPanel;

        [SerializeField] private TMPro.TextMeshProUGUI packSelectedNameText;
        
        [SerializeField] private AttackModuleButtonBehaviour weaponPackPanel;
        [SerializeField] private AttackModuleButtonBehaviour abilityPackPanel;
        [SerializeField] private CoreModuleButtonBehaviour corePackPanel;
        [SerializeField] private RectTransform contentTransform;
        [SerializeField] private RectTransform viewportTransform;
        [SerializeField] private Scrollbar scrollbarVertical;
        
        [SerializeField] public GameObject packLockedGO;
        [SerializeField] public TMPro.TextMeshProUGUI howToUnlockPackText;
        [SerializeField] public Scrollbar packsScrollbar;
        
        /// <summary>
        /// Chips spawned by the last RefreshPacksUI call. Not serialized, so the list is only
        /// filled at runtime.
        /// </summary>
        [NonSerialized, HideInInspector] public List<GameObject> packsButtonsOnCustomization = new List<GameObject>();
        
        /// <summary>
        /// Null until SetHighlightedPack runs. Pressing select before that passes null to
        /// SelectPack.
        /// </summary>
        private PackEntity _highlightedPack;
        private InitialEquipmentSelectionMenuBehaviour _menu;
        public void Init(InitialEquipmentSelectionMenuBehaviour menu)
        {
            _menu = menu;
            // Clearing listeners first means repeated Init calls never stack handlers.
            selectButtonPack.onClick.RemoveAllListeners();
            selectButtonPack.onClick.AddListener(OnEquipPackButtonPress);
        }

        /// <summary>
        /// Shows the modules the mecha currently has equipped, as opposed to those of a browsed
        /// pack.
        /// </summary>
        public void SetMechaToCustomize(Characters.MechaEntity currentCustomizedMecha)
        {
            weaponPackPanel.RefreshPanelInfo(currentCustomizedMecha.equippedWeaponEntity);
            abilityPackPanel.RefreshPanelInfo(currentCustomizedMecha.equippedAbilityEntity);
            corePackPanel.RefreshPanelInfo(currentCustomizedMecha.equippedCoreModuleEntity);
        }

        public void RefreshPacksUI(Characters.MechaEntity currentCustomizedMecha)
        {
            // The select button stays disabled until a pack is highlighted or shown.
            selectButtonPack.interactable = false;
            for (int i = 0; i < packsButtonsOnCustomization.Count; i++)
            {
                Destroy(packsButtonsOnCustomization[i]);
            }
            packsButtonsOnCustomization.Clear();
            List<PackData> packsAvailableList = IgnitedSteelUnlocks.GetAllPacks();
            for (int i = 0; i < packsAvailableList.Count; i++)
            {
                PackData currentPack = packsAvailableList[i];
                
                GameObject myChip = Instantiate(RepresentationPool.instance.prefab_PackSelectionButton, packsPanel.transform);
                packsButtonsOnCustomization.Add(myChip);
                
                PackSelectionOnPackMenuButton myChipConfig = myChip.GetComponent<PackSelectionOnPackMenuButton>();
                myChipConfig.Init(currentPack, _menu, this, i);
                // The lock overlay is shown on every pack that is not unlocked.
                myChipConfig.lockedPanel.SetActive(!IgnitedSteelUnlocks.IsUnlocked(currentPack.ID));
                
                // Each chip's own ScrollRect is pointed at the shared content, viewport and
                // scrollbar.
                ScrollRect myScrollrect = myChip.GetComponent<ScrollRect>();
                myScrollrect.content = contentTransform;
                myScrollrect.viewport = viewportTransform;
                myScrollrect.verticalScrollbar = scrollbarVertical;
                
                // Only the chip whose ID matches the mecha's current pack shows the equipped icon.
                if (currentPack.ID == currentCustomizedMecha.MyPackEntity.ID)
                {
                    myChipConfig.ShowHideEquippedIcon(true);
                }
                else
                {
                    myChipConfig.ShowHideEquippedIcon(false);
                }
            }
            packsScrollbar.value = 1;
            // Assumes at least one pack, since chip 0 is selected for non-mouse input.
            if (!InputManager.instance.IsControllingWithMouse)
			MasterUI.Instance.SetNewUISelectedGO(packsButtonsOnCustomization[0]);
        }

        private void OnEquipPackButtonPress()
        {
            _menu.SelectPack(_highlightedPack);
            _menu.GetComponent<TweenLauncher>().LaunchSequence(2);
        }

        public void SetHighlightedPack(PackEntity pack)
        {
            _highlightedPack = pack;
            // Enabled only when the highlighted pack differs from the equipped one. ShowPackInfo
            // later sets this flag again, so whichever of the two runs last decides the button
            // state.
            selectButtonPack.interactable = _highlightedPack.ID != _menu.currentCustomizedMecha.MyPackEntity.ID;
        }
        
        public void ShowPackInfo(PackEntity currentPackSelected)
        {
            // Enabled up front; the lock check below can turn it off again.
            selectButtonPack.interactable = true;
            packSelectedNameText.SetText(LocalizationManager.GetLocalizedValue(currentPackSelected.ID, packSelectedNameText));
            
            weaponPackPanel.RefreshPanelInfo(currentPackSelected.weaponPack);
            corePackPanel.RefreshPanelInfo(currentPackSelected.corePack);
            abilityPackPanel.RefreshPanelInfo(currentPackSelected.abilityPack);
            
            if (!IgnitedSteelUnlocks.IsUnlocked(currentPackSelected.ID))
            {
                selectButtonPack.interactable = false;
                packLockedGO.SetActive(true);
                // Replaces "$Value" in the localized how-to text with the pack's unlock
                // requirement.
                howToUnlockPackText.SetText(LocalizationManager.ParseContent(
                    LocalizationManager.GetLocalizedValue(currentPackSelected.Data.packHowToUnlockDescription, howToUnlockPackText),
                    "$Value", currentPackSelected.PackAchievementHowToUnlock()
                ));
            }
            else
            {
                selectButtonPack.interactable = true;
                packLockedGO.SetActive(false);
            }
        }
    }
}
