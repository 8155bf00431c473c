/*
 * Fills one mecha button of the hangar list with its icon in the given colour and its localized
 * name, then listens for presses through HangarSelectionButton.
 */
namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
	using UnityEngine;
	using TMPro;
	using Characters;
	using UnityEngine.UI;

	//A mecha in the hangar mecha list: pressing it shows the mecha info (with a controller it equips the mecha)
	public class MechSelectionOnMechMenuButton : HangarSelectionButton
	{
		[SerializeField] private Image mechaImage;
		[SerializeField] private TextMeshProUGUI mechaNameText;

		private MechaEntity _mecha;
		private InitialEquipmentSelectionMenuBehaviour _menu;
		private InitialEquipmentSelectionMenu_Mecha _panel;

		/// <summary>
		/// The MechaEntity is kept as passed, not built anew from an ID the way the pack and pilot
		/// buttons do it.
		/// </summary>
		public void Init(MechaEntity mecha, InitialEquipmentSelectionMenuBehaviour menu, InitialEquipmentSelectionMenu_Mecha panel, RepresentationPool.CurrentMechaColor color)
		{
			_mecha = mecha;
			_menu = menu;
			_panel = panel;

			mechaImage.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(mecha.iD, color);
			mechaNameText.SetText(LocalizationManager.GetLocalizedValue(mecha.characterName, mechaNameText));

			ListenToPress();
		}

		/// <summary>
		/// With a controller, a press also clicks this button when it is interactable, which equips
		/// the highlighted mecha.
		/// </summary>
		protected override Button EquipButton => _panel.equipMechButton;

		public override void ShowInControllerInfo()
		{
			_menu.ShowMechInfo(_mecha, false);
			_panel.SetHighlightedMecha(_mecha);
		}
	}
}
