/*
 * Summary row of the three equipped mechas. The ShowAllAvailableMechs coroutine spawns one button
 * per slot, one per frame, binds each to the menu's Equipment mecha and hands the first edit
 * button to the menu. Refresh updates every button, FetchMechas appends a Clone of each button's
 * mecha to the caller's list, and IsPilotInUse checks the buttons' mechas for a pilot ID.
 */
using System.Collections;
using System.Collections.Generic;
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentMenuSummary : MonoBehaviour
    {
        [SerializeField] private Transform _mechaSelectionParent;
        [SerializeField] private EquipmentMenuMechaSelectionButton _buttonPrefab;
        
        /// <summary>
        /// Filled by ShowAllAvailableMechs, one button per slot in slot order. Each call of the
        /// coroutine appends again.
        /// </summary>
        public List<EquipmentMenuMechaSelectionButton> mechasButtons = new List<EquipmentMenuMechaSelectionButton>();
        
        GameObject firstMechaButton;
        
        private InitialEquipmentSelectionMenuBehaviour _menu;
        public void Init(InitialEquipmentSelectionMenuBehaviour menu)
        {
            _menu = menu;
        }

        public void SetVisible(bool visible)
        {
            _mechaSelectionParent.gameObject.SetActive(visible);
        }
        public void Refresh()
        {
            for (int i = 0; i < mechasButtons.Count; i++)
            {
                mechasButtons[i].UpdateInfo();

                // Selection happens once, on the first button, for non-mouse input. With no
                // buttons nothing is selected.
                if (!InputManager.instance.IsControllingWithMouse && i == 0)
                    MasterUI.Instance.SetNewUISelectedGO(mechasButtons[0].gameObject);
            }
        }

        /// <summary>
        /// Appends without clearing, so whatever the list already held stays in front of the
        /// clones.
        /// </summary>
        public void FetchMechas(ref List<Characters.MechaEntity> result)
        {
            for (int i = 0; i < mechasButtons.Count; i++)
            {
                var mechaCopy = mechasButtons[i].myMecha.Clone(null);
                result.Add(mechaCopy);
            }
        }

        /// <summary>
        /// Reads the pilot from each button's mecha, not from InitialEquipment directly.
        /// </summary>
        public bool IsPilotInUse(string pilotId)
        {
            
            for (int i = 0; i < mechasButtons.Count; i++)
            {
                if (pilotId == mechasButtons[i].myMecha.EquippedPilot.ID)
                {
                    return true;
                }
            }

            return false;
        }

        public IEnumerator ShowAllAvailableMechs()
        {
            for (int i = 0; i < InitialEquipment.EQUIPED_MECHA_COUNT; i++)
            {
                EquipmentMenuMechaSelectionButton chip = Instantiate(_buttonPrefab, _mechaSelectionParent);
                mechasButtons.Add(chip);
                // Slot i of the menu's Equipment is bound to button i.
                chip.Init(i, _menu.Equipment.GetMecha(i), this, _menu, i, _menu.mechasCameras);
                chip.randomizeButton.GetComponent<RandomTooltip>().Init();
                if (i == 0)
                {
                    // The first slot's edit button becomes the menu's entry point for selection.
                    _menu.firstMenuButton = chip.editButton.gameObject;
                    firstMechaButton = _menu.firstMenuButton;
                }
                    
                // Waits one frame between buttons, so the three buttons appear across three
                // frames. The coroutine must be run through StartCoroutine.
                yield return null;
            }
        }
    }
    
}
