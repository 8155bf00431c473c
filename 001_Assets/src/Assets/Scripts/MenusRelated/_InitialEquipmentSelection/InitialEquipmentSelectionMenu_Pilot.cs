/*
 * Pilot tab of the equipment menu. Init stores the menu and binds the equip and rename buttons.
 * RefreshPilotsUI grows a reusable pool of pilot chips and re-inits each chip, passing whether
 * that pilot is taken by another mecha. ShowPilotInfo fills the portrait, stats, lore, bio and
 * skill or unlock text, and decides whether equipping and renaming are allowed. Renaming goes
 * through the menu's CustomizePilotName, and its callback refreshes the name text from the custom
 * names stored in menu.Equipment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Cysharp.Text;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentSelectionMenu_Pilot : MonoBehaviour
    {
        [SerializeField] private PilotSelectionOnPilotMenuButton _prefabPilotButton;
        [SerializeField] public Button selectButtonPilot;
        [SerializeField] private GameObject pilotsPanel;
        [SerializeField] public Button equipPilotButton;
        [SerializeField] private TMPro.TextMeshProUGUI pilotSelectedNameText;
        [SerializeField] private Image selectedPilotImage;
        
        [SerializeField] private TMPro.TextMeshProUGUI PilotSkillUnlockTitle;
        [SerializeField] private TMPro.TextMeshProUGUI PilotSkillUnlockDescription;
        
        [SerializeField] private PilotStatsPanel _statsPanel;
        [SerializeField] public PilotLorePanel lorePanel;
        [SerializeField] public TweenLauncher lorePanelTL;
        [SerializeField] private GameObject showLoreButton;
        
        [SerializeField] private Button customNameButton;

        // Bio fields
        [SerializeField] private TMPro.TextMeshProUGUI bio_Age;
        [SerializeField] private TMPro.TextMeshProUGUI bio_CivilState;
        [SerializeField] private TMPro.TextMeshProUGUI bio_PreviousWork;
        [SerializeField] private TMPro.TextMeshProUGUI bio_Origin;
        [SerializeField] private TMPro.TextMeshProUGUI bio_Trait;

        /// <summary>
        /// Chip objects are kept across refreshes and only ever appended. If the pilot list
        /// shrinks, the extra chips are left untouched.
        /// </summary>
        private List<GameObject> allPilotsPlaces = new List<GameObject>();
        /// <summary>
        /// Pilot last highlighted by a chip. It is used by equip, and it takes priority for
        /// renaming.
        /// </summary>
        public Modules.PilotEntity _highlightedPilot;
        private InitialEquipmentSelectionMenuBehaviour _menu;
        /// <summary>
        /// Pilot whose details ShowPilotInfo last displayed. It is the fallback for renaming, and
        /// the pilot RefreshPilotNameText reads.
        /// </summary>
        private PilotEntity _currentPilotDisplayed;
        
        public void Init(InitialEquipmentSelectionMenuBehaviour menu)
        {
            _menu = menu;
            equipPilotButton.onClick.RemoveAllListeners();
            equipPilotButton.onClick.AddListener(OnEquipPilotButtonPress);
            customNameButton.onClick.RemoveAllListeners();
            customNameButton.onClick.AddListener(OnButtonCustomizePilotName);
        }

        /// <summary>
        /// The ref flag is overwritten for every pilot, so after the loop the caller sees only the
        /// value computed for the last pilot.
        /// </summary>
        public void RefreshPilotsUI(Characters.MechaEntity currentCustomizedMecha, ref bool isCurrentPilotCheckingAlreadyEquipped)
        {
            List<PilotData> pilotsAvailableList = Backend.IgnitedSteelUnlocks.GetAllPilots();
            for (int i = 0; i < pilotsAvailableList.Count; i++)
            {
                // Only missing chips are created. For example, with 5 pooled and 7 pilots, indices
                // 5 and 6 are instantiated.
                if (i < allPilotsPlaces.Count) continue;
                PilotSelectionOnPilotMenuButton pilotSelectionObject = 
                Instantiate(_prefabPilotButton, pilotsPanel.transform);
                allPilotsPlaces.Add(pilotSelectionObject.gameObject);
            }
            
            for (int i = 0; i < pilotsAvailableList.Count; i++)
            {
                isCurrentPilotCheckingAlreadyEquipped = false;
                // Index 0 is never flagged as taken. Other pilots are flagged only if they sit on
                // a different mecha than the one being edited. Example: a pilot equipped on slot 2
                // while slot 0 is edited gets true; the same pilot viewed while editing slot 2
                // gets false.
                if (i > 0)
                { //If not the generic pilot
                    if (pilotsAvailableList[i].ID != currentCustomizedMecha.EquippedPilot.ID)
                    { // and you are not already using this pilot
                        if (_menu.Equipment.IsPilotAlreadyEquipped(pilotsAvailableList[i].ID))
                        { // and this is equiped in other mechs
                            isCurrentPilotCheckingAlreadyEquipped = true;
                        }
                    }
                }

                var pilotChipConfig = allPilotsPlaces[i].GetComponent<PilotSelectionOnPilotMenuButton>();
                pilotChipConfig.Init(pilotsAvailableList[i], _menu, this, isCurrentPilotCheckingAlreadyEquipped);
                // The equipped icon marks the pilot that the edited mecha carries.
                pilotChipConfig.ShowHideEquippedIcon(pilotsAvailableList[i].ID == currentCustomizedMecha.EquippedPilot.ID);
            }

            // Assumes the pool is non-empty; chip 0 is selected for non-mouse input.
            if (!InputManager.instance.IsControllingWithMouse)
			MasterUI.Instance.SetNewUISelectedGO(allPilotsPlaces[0]);
		}

        void OnEquipPilotButtonPress()
        {
            _menu.SelectPilot(_highlightedPilot);
            // Uses tween sequence 0, whereas the pack tab uses 2.
            _menu.GetComponent<TweenLauncher>().LaunchSequence(0);
        }

        public void SetHighlightedPilot(PilotEntity pilot)
        {
            _highlightedPilot = pilot;
            // Only checks the edited mecha's own pilot. The check against other mechas happens in
            // ShowPilotInfo.
            equipPilotButton.interactable = _highlightedPilot.ID != _menu.currentCustomizedMecha.EquippedPilot.ID;
        }
        
        public GameObject GetFirstPilotImage()
        {
            // Valid only after RefreshPilotsUI has created at least one chip.
            return allPilotsPlaces[0];
        }
        
        private void OnButtonCustomizePilotName()
        {
            // The highlighted pilot wins over the displayed one. With neither set, renaming does
            // nothing.
            PilotEntity selectedPilot = _highlightedPilot ?? _currentPilotDisplayed;
            if (selectedPilot == null)
            {
                return;
            }

            // The base name serves as the popup's placeholder, and it is also the initial text
            // when no custom name exists yet.
            string pilotName = selectedPilot.GetPilotName(ref pilotSelectedNameText);
            string customName = pilotName;
            if (_menu.Equipment.TryGetCustomPilotName(selectedPilot.ID, out string currentPilotCustomName))
            {
                customName = currentPilotCustomName;
            }
            
            // After the popup reports back, only the name label is refreshed, and then the same
            // pilot is passed to SelectPilot again.
            _menu.CustomizePilotName(selectedPilot.ID, pilotName, customName, () =>
            {
                RefreshPilotNameText(); // Refresh name TEXT but not the entire right panel
                _menu.SelectPilot(selectedPilot);
            });
        }
        
        public void ShowPilotInfo(PilotEntity currentPilotSelected, bool isUnlocked, bool canEdit)
        {
            // Stored first, because RefreshPilotNameText below reads this field.
            _currentPilotDisplayed = currentPilotSelected;
            showLoreButton.SetActive(isUnlocked);
            // The rename button is shown only for unlocked pilots that are editable; canEdit also
            // decides whether it is clickable.
            customNameButton.gameObject.SetActive(isUnlocked && canEdit);
            customNameButton.interactable = canEdit;
            _statsPanel.ShowPilotInfo(currentPilotSelected, isUnlocked);
            lorePanel.ShowPilotInfo(currentPilotSelected, isUnlocked);
            // Locked pilots get the locked variant of their big portrait.
            if (!isUnlocked)
                selectedPilotImage.sprite = RepresentationPool.instance.GetBigLockedPilotUISprites(currentPilotSelected.ID);
            else
                selectedPilotImage.sprite = RepresentationPool.instance.GetPilotBigUISprites(currentPilotSelected.ID);

            RefreshPilotNameText(); // This is the starting active pilot name
            
            // Bio info
            bio_Age.SetText(LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.age, bio_Age));
            bio_CivilState.SetText(LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.civilState, bio_CivilState));
            bio_PreviousWork.SetText(LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.work, bio_PreviousWork));
            bio_Origin.SetText(LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.origin, bio_Origin));
            bio_Trait.SetText(LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.traits, bio_Trait));
            
            if (!isUnlocked)
            {
                // A locked pilot can never be equipped. Its panel shows the "how_to" title and the
                // unlock text with "$Value" filled in.
                equipPilotButton.interactable = false;
                PilotSkillUnlockTitle.SetText(LocalizationManager.GetLocalizedValue("how_to", PilotSkillUnlockTitle));
                PilotSkillUnlockDescription.SetText(LocalizationManager.ParseContent(
                    LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.howToUnlockText, PilotSkillUnlockDescription),
                    "$Value",currentPilotSelected.PilotAchievementHowToUnlock()
                ));
            }
            else
            {
                // The generic pilot can always be equipped. Any other pilot is blocked if it sits
                // in any of the three slots, including the mecha being edited.
                if (currentPilotSelected.ID == "pilot_Generic")
                {
                    equipPilotButton.interactable = true;
                }
                else
                {
                    equipPilotButton.interactable = true;
                    if (_menu.Equipment.IsPilotAlreadyEquipped(currentPilotSelected.ID))
                        equipPilotButton.interactable = false;
                }
                PilotSkillUnlockTitle.SetText(LocalizationManager.GetLocalizedValue("pilot_skill", PilotSkillUnlockTitle));
                // A positive quantitative effect is prefixed to the description. For example, an
                // effect of 15 gives "15% " followed by the description before localization.
                if (currentPilotSelected.GetPermanentUpgradeCuantitativeEffect() > 0)
                {
                    string skillText = ZString.Concat(currentPilotSelected.GetPermanentUpgradeCuantitativeEffect(), "% ",
                        currentPilotSelected.Data.description);
                    PilotSkillUnlockDescription.SetText(LocalizationManager.ParseContent(
                        LocalizationManager.GetLocalizedValue(skillText, PilotSkillUnlockDescription, true),
                        "$Value",currentPilotSelected.PilotAchievementHowToUnlock()
                    ));
                }
                else
                {
                    PilotSkillUnlockDescription.SetText(LocalizationManager.ParseContent(
                        LocalizationManager.GetLocalizedValue(currentPilotSelected.Data.description, PilotSkillUnlockDescription),
                        "$Value", currentPilotSelected.PilotAchievementHowToUnlock()
                    ));
                }
            }
        }
        
        /// <summary>
        /// A custom name stored in the equipment takes priority over the pilot's base name.
        /// </summary>
        void RefreshPilotNameText()
        {
            if (_currentPilotDisplayed != null)
            {
                if (_menu.Equipment.TryGetCustomPilotName(_currentPilotDisplayed.ID, out string cPilotName))
                { // Pilot has custom name (in InitialEquipment object)
                    pilotSelectedNameText.text = cPilotName;
                }
                else
                {
                    pilotSelectedNameText.text = _currentPilotDisplayed.GetPilotName(ref pilotSelectedNameText);
                }
            }
        }
    }
}
