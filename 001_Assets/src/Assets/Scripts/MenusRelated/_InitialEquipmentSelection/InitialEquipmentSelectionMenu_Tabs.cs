/*
 * Tracks the active tab of the new-game menu as 1 to 3, cycles it with wraparound and asks the
 * menu to open the matching panel. ChangeTabsSizes swaps the tab sprites, but it uses a 0-based
 * index (0 pilots, 1 mechs, 2 packs), unlike the 1-based position.
 */
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentSelectionMenu_Tabs : MonoBehaviour
    {
        int tabPositionInt = 1; // New game menu: 1 = pilots / 2 = mechas / 3 = packs

        [SerializeField] private Button pilotsTab;
        [SerializeField] private Button mechsTab;
        [SerializeField] private Button packsTab;
        
        [SerializeField] private Sprite defaultTabSprite;

        private InitialEquipmentSelectionMenuBehaviour _menu;

        public void Init(InitialEquipmentSelectionMenuBehaviour menu)
        {
            _menu = menu;
        }

        /// <summary>
        /// Resets the position to 1, which is the pilots tab, without opening any panel.
        /// </summary>
        public void BackToMechaSelection()
        {
            tabPositionInt = 1;
        }
        
        public void NextTab()
        {
            // Wraps forward, so 3 becomes 4, which is clamped back to 1.
            tabPositionInt += 1;
            if (tabPositionInt > 3)
                tabPositionInt = 1;
            
            CheckTapToOpen();
        }

        public void PreviousTab()
        {
            // Wraps backward, so 1 becomes 0, which is set to 3.
            tabPositionInt -= 1;
            if (tabPositionInt < 1)
                tabPositionInt = 3;

            CheckTapToOpen();
        }

        /// <summary>
        /// Opens the panel for the current position. Values outside 1 to 3 open nothing.
        /// </summary>
        public void CheckTapToOpen()
        {
            if (tabPositionInt == 1)
            {
                _menu.OpenPilotsPanel();
            }
            else if (tabPositionInt == 2)
            {
                _menu.OpenMechaPanel();
            }
            else if (tabPositionInt == 3)
            {
                _menu.OpenPackPanel();
            }
        }

        /// <summary>
        /// The chosen tab shows its button's pressed sprite and the other two get the default
        /// sprite. Any other index leaves all sprites unchanged.
        /// </summary>
        public void ChangeTabsSizes(int tabToChange)
        {
            if (tabToChange == 0)  //Changing Tab Pilots
            {
                pilotsTab.image.sprite = pilotsTab.spriteState.pressedSprite;
                mechsTab.image.sprite  = defaultTabSprite;
                packsTab.image.sprite = defaultTabSprite; 
            }
            else if (tabToChange == 1)  //Changing Tab Mechs
            {
                pilotsTab.image.sprite = defaultTabSprite;
                mechsTab.image.sprite = mechsTab.spriteState.pressedSprite;
                packsTab.image.sprite = defaultTabSprite; 
            }
            else if (tabToChange == 2)  //Changing Tab Packs
            { 
                pilotsTab.image.sprite = defaultTabSprite;
                mechsTab.image.sprite = defaultTabSprite;
                packsTab.image.sprite = packsTab.spriteState.pressedSprite;
            }
        }
    }
}
