/*
 * Fills one pack button of the hangar list and links it to its menu and pack panel. Init builds a
 * PackEntity from the pack's ID, sets the localized name and the weapon, ability and core icons,
 * then registers the press handler of HangarSelectionButton. A press highlights the pack on the
 * panel and shows its info on the menu; with a controller, the panel's selectButtonPack is also
 * clicked when it is interactable.
 */
using Modules;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    /// <summary>
    /// A starter pack in the hangar pack list: shows its modules; pressing it shows the pack info (with a controller it equips it).
    /// </summary>
    public class PackSelectionOnPackMenuButton : HangarSelectionButton
    {
        [SerializeField] private TextMeshProUGUI packNameText;
        [SerializeField] private Image weaponImage;
        [SerializeField] private Image abilityImage;
        [SerializeField] private Image coreImage;
        [SerializeField] public GameObject lockedPanel;

        [HideInInspector] public int buttonPosition;

        private PackEntity _pack;
        private InitialEquipmentSelectionMenuBehaviour _menu;
        private InitialEquipmentSelectionMenu_Pack _panel;

        public void Init(PackData pack, InitialEquipmentSelectionMenuBehaviour menu, InitialEquipmentSelectionMenu_Pack panel, int position)
        {
            _pack = PackEntity.NewInstance(pack.ID);
            _menu = menu;
            _panel = panel;
            buttonPosition = position;

            packNameText.SetText(LocalizationManager.GetLocalizedValue(pack.ID, packNameText));
            weaponImage.sprite = RepresentationPool.instance.GetMechaUISprites(pack.WeaponModuleId);
            abilityImage.sprite = RepresentationPool.instance.GetMechaUISprites(pack.AbilityModuleId);
            coreImage.sprite = RepresentationPool.instance.GetMechaUISprites(pack.CoreModuleId);

            // Registered last, after all fields are set, because a press reads _pack, _menu and
            // _panel.
            ListenToPress();
        }

        /// <summary>
        /// This is the button the base class clicks on a controller press.
        /// </summary>
        protected override Button EquipButton => _panel.selectButtonPack;

        public override void ShowInControllerInfo()
        {
            _panel.SetHighlightedPack(_pack);
            _menu.ShowPackInfo(_pack);
        }
    }
}
