/*
 * Fills one pilot button of the hangar list with a PilotEntity built from the pilot's ID, its
 * picture, and a marker shown when the pilot is already on another mecha. A press highlights the
 * pilot on the panel and shows its info; with a controller, the panel's equipPilotButton is also
 * clicked when it is interactable.
 */
using Backend;
using Modules;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    /// <summary>
    /// A pilot in the hangar pilot list: pressing it shows the pilot info (with a controller it equips the pilot).
    /// </summary>
    public class PilotSelectionOnPilotMenuButton : HangarSelectionButton
    {
        [SerializeField] private Image pilotImage;
        [SerializeField] private GameObject equippedInOtherMechaIcon;

        private PilotEntity _pilot;
        private InitialEquipmentSelectionMenuBehaviour _menu;
        private InitialEquipmentSelectionMenu_Pilot _panel;

        public void Init(PilotData pilot, InitialEquipmentSelectionMenuBehaviour menu, InitialEquipmentSelectionMenu_Pilot panel, bool isEquippedInOtherMecha)
        {
            _pilot = PilotEntity.NewInstance(pilot.ID);
            _menu = menu;
            _panel = panel;

            // A pilot that IgnitedSteelUnlocks reports as not unlocked gets its locked picture
            // instead of the normal one.
            pilotImage.sprite = IgnitedSteelUnlocks.IsUnlocked(pilot.ID)
                ? RepresentationPool.instance.GetUISpritesRepresentation(pilot.ID)
                : RepresentationPool.instance.GetLockedPilotUISprites(pilot.ID);
            equippedInOtherMechaIcon.SetActive(isEquippedInOtherMecha);

            ListenToPress();
        }

        protected override Button EquipButton => _panel.equipPilotButton;

        public override void ShowInControllerInfo()
        {
            _panel.SetHighlightedPilot(_pilot);
            _menu.ShowPilotInfo(_pilot);
        }
    }
}
