/*
 * Drives one mech's portrait in the battle HUD. InitializePortrait binds the unit and the UI
 * manager, registers itself on the unit, and fills the bars, module icons, pilot level and perk
 * icons. Later calls refresh the bars, toggle overlay markers, handle clicks and hover according
 * to the level state ID, and grey the portrait out when the unit dies. The refresh, selection and
 * hover methods dereference the bound unit or manager, so InitializePortrait must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UI.HUD_Elements.PilotProgression;
using Cysharp.Text;

namespace States
{
    public class Portrait : MonoBehaviour
    {
        [SerializeField] Image mechaImage;
        [SerializeField] Image portraitBackgroundImage;
        /// <summary>
        /// Not serialized: it is captured at init from this object's own Image and restored as the
        /// background on hover exit and on death.
        /// </summary>
        Sprite mechaNoSelectedImage;
        [SerializeField] Sprite mechaSelectedImage;

        [SerializeField] GameObject mechaPlacedImage;
        [SerializeField] GameObject mechaNextToPlace;

        [Space(10)]

        [SerializeField] GameObject mechaAlreadyUsed;

        [SerializeField] GameObject mechaDeadFrame;

        [SerializeField] Slider healthBar;
        [SerializeField] TextMeshProUGUI healthBarText;
        [SerializeField] Slider heatBar;
        [SerializeField] TextMeshProUGUI heatBarText;

        [SerializeField] Image weaponModuleImage;
        [SerializeField] Image abilityModuleImage;
        [SerializeField] Image coreModuleImage;

        [Header("Level and Perks")]
        [SerializeField] private TextMeshProUGUI pilotLevelText;
        [SerializeField] private Image _pilotPerkIconsBackground;
        [SerializeField] private UiPilotPerkIcon[] _pilotPerkIcons;

        public Characters.MechaEntity myUnitEntity;
        UIManager myUIManagerRef;

        public void InitializePortrait(Characters.MechaEntity newUnit, UIManager currentUiManager)
        {
            myUIManagerRef = currentUiManager;
            myUnitEntity = newUnit;
            // The back reference lets placement code reach a queued unit's portrait through the
            // unit, as SelectMechaOnPlacingPortrait does for the queue head.
            myUnitEntity.myPortrait = this;

            mechaImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(newUnit.EquippedPilot.ID);

            healthBar.maxValue = myUnitEntity.MaxHealth;
            healthBar.value = myUnitEntity.CurrentHealth;

            healthBarText.text = myUnitEntity.CurrentHealth.ToString() + " / " + myUnitEntity.MaxHealth.ToString();

            heatBar.maxValue = myUnitEntity.MaxHeat;
            heatBar.value = myUnitEntity.CurrentHeat;

            heatBarText.text = myUnitEntity.CurrentHeat.ToString() + " / " + myUnitEntity.MaxHeat.ToString();

            weaponModuleImage.sprite = RepresentationPool.instance.GetMechaUISprites(newUnit.equippedWeaponEntity.ID);
            abilityModuleImage.sprite = RepresentationPool.instance.GetMechaUISprites(newUnit.equippedAbilityEntity.ID);
            coreModuleImage.sprite = RepresentationPool.instance.GetMechaUISprites(newUnit.equippedCoreModuleEntity.ID);

            mechaNoSelectedImage = GetComponent<Image>().sprite;

            // The "00" format pads the level to two digits, so level 3 shows "03".
            pilotLevelText.SetText(newUnit.EquippedPilot.pilotLevel.ToString("00"));

            RefreshPerks();
        }

        public void RefreshHealthAndHeatOnPortraits()
        {
            // Only the slider values change here; slider maxValue keeps what InitializePortrait
            // set, while the text uses the current max values.
            healthBar.value = myUnitEntity.CurrentHealth;

            // ZString's SetTextFormat writes the numbers into the text without building a
            // concatenated string.
            healthBarText.SetTextFormat("{0} / {1}", myUnitEntity.CurrentHealth, myUnitEntity.MaxHealth);
            heatBar.value = myUnitEntity.CurrentHeat;
            heatBarText.SetTextFormat("{0} / {1}", myUnitEntity.CurrentHeat, myUnitEntity.MaxHeat);
        }

        public void RefreshTurnEndedFeedbackOnPortraits()
        {
            mechaPlacedImage.SetActive(false);
        }

        private void RefreshPerks()
        {
            // Fills icon slots in perk order: with 2 perks and 4 slots, slots 0 and 1 show perks
            // and slots 2 and 3 are hidden. Perks beyond the slot count are not shown, and the
            // background appears only when there is at least one perk.
            int count = myUnitEntity.EquippedPilot.CountPerks();

            for (int i = 0; i < _pilotPerkIcons.Length; i++)
            {
                if (i >= count)
                {
                    _pilotPerkIcons[i].gameObject.SetActive(false);
                    continue;
                }

                Entities.LevelUpPerks.LevelUpPerk perk = myUnitEntity.EquippedPilot.GetPerk(i);
                _pilotPerkIcons[i].gameObject.SetActive(true);
                _pilotPerkIcons[i].SetPerk(perk);
            }

            _pilotPerkIconsBackground.gameObject.SetActive(count > 0);
        }

        public void ShowOrHideHealthAndHeatText(bool hasToShow)
        {
            healthBarText.gameObject.SetActive(hasToShow);
            heatBarText.gameObject.SetActive(hasToShow);
        }

        public void SelectMechaOnPortrait()
        {
            var currentReferences = myUIManagerRef.currentLevelReferences;

            // Selection needs level state 1, a player turn state other than 0, and existing
            // character info for the unit.
            if (currentReferences.currentLevelManager.MyEntity.actualLevelState.myID == 1
                && currentReferences.currentPlayerControl.MyPlayerControlManagerEntity.actualPlayerTurnState.myID != 0
                && myUnitEntity.currentCharacterInfo != null)
            {
                // The null-conditional skips selection when the unit has no current tile, as well
                // as when its tile holds no character.
                if (myUnitEntity.currentCharacterInfo.currentTile?.myEntity.CharacterInTile != null)
                {
                    currentReferences.currentPlayerControl.SelectMecha(myUnitEntity);
                }
            }
        }

        public void SelectMechaOnPlacingPortrait()
        {
            if (myUnitEntity != null)
            {
                if (myUIManagerRef.currentLevelReferences.currentLevelManager.MyEntity.actualLevelState.myID == 0) //IF PLACE PHASE
                {
                    LevelManager currentLevelManager = myUIManagerRef.currentLevelReferences.currentLevelManager;

                    // if this mecha isn't shadow
                    if (currentLevelManager.MyEntity.mechasToAddAtStart.Contains(myUnitEntity) == false)
                        currentLevelManager.RemoveUnits(myUnitEntity.currentCharacterInfo.currentTile.myEntity.CharacterInTile.gameObject);

                    // This clears the marker on the current queue head, which assumes the queue is
                    // not empty. Remove followed by Insert(0) then moves this unit to the front
                    // without duplicating it: queue [A, B, C] with C clicked becomes [C, A, B],
                    // and a unit not yet queued is simply prepended.
                    currentLevelManager.MyEntity.mechasToAddAtStart[0].myPortrait.ShowOrHideNextPlacedImage(false);
                    // The existing shadow object is destroyed before the manager switches
                    // placement visuals and refreshes the spawn list for the new head.
                    Destroy(currentLevelManager.MyEntity.shadowOfNextMech);
                    currentLevelManager.MyEntity.mechasToAddAtStart.Remove(myUnitEntity);
                    currentLevelManager.MyEntity.mechasToAddAtStart.Insert(0, myUnitEntity);
                    currentLevelManager.ChangeBetweenMechaPlacedAndShadowOfNextMech(false, null);
                    currentLevelManager.UpdateShowMechasToSpawn();
                }
            }
        }

        public void MechaHover(bool isActive)
        {
            if(myUIManagerRef.currentLevelReferences.currentLevelManager.MyEntity.actualLevelState.myID == 1)
            {
                var playerEntity = myUIManagerRef.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity;
                if (isActive == false)
                {
                    // On hover exit, the background and scale are reset when nothing is selected
                    // or another unit is selected; a selection whose character entity is null
                    // leaves them as they are. The tile preview is cleared in every case.
                    if(playerEntity.selectedCharacter == null || (playerEntity.selectedCharacter.MyCharacterEntity != null && playerEntity.selectedCharacter.MyCharacterEntity != myUnitEntity))
                    {
                        portraitBackgroundImage.sprite = mechaNoSelectedImage;
                        this.transform.localScale = new Vector3(1, 1, 1);
                    }


                    myUIManagerRef.currentLevelReferences.currentPlayerControl.DeleteTilesWhenOverlayPointer();
                    return;
                }

                // On hover enter the selected sprite is always shown, but tiles are drawn only
                // when nothing is selected or this unit is the selected one.
                portraitBackgroundImage.sprite = mechaSelectedImage;

                if (playerEntity.selectedCharacter == null || (playerEntity.selectedCharacter.MyCharacterEntity != null && playerEntity.selectedCharacter.MyCharacterEntity == myUnitEntity))
                {
                    myUIManagerRef.currentLevelReferences.currentPlayerControl.DrawTilesWhenOverlayPointer(myUnitEntity.currentCharacterInfo.currentTile);
                }
            }
        }

        public void ShowOrHidePlacedImage(bool isActive)
        {
            mechaPlacedImage.SetActive(isActive);
        }

        public void ShowOrHideNextPlacedImage(bool isActive)
        {
            mechaNextToPlace.SetActive(isActive);
        }

        public void RefreshAlreadyUseMechaFeedback(bool isActive)
        {
            mechaAlreadyUsed.SetActive(isActive);
        }

        public void KillCharacterPortraitFeedback()
        {
            portraitBackgroundImage.sprite = mechaNoSelectedImage;
            this.transform.localScale = new Vector3(1, 1, 1);

            // Disabling the Button and EventTrigger stops further clicks and hover events; both
            // components must be on this GameObject.
            GetComponent<Button>().interactable = false;
            GetComponent<EventTrigger>().enabled = false;
            portraitBackgroundImage.color = Color.black;
            mechaDeadFrame.SetActive(true);
        }
    }
}
