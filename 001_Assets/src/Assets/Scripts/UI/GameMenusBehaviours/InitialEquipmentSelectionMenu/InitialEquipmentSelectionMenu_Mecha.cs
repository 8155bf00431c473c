/*
 * Drives the mecha selection panel of the equipment menu. It rebuilds a button for each default
 * mecha, tracks which one is highlighted, shows that mecha's base stats, manages the color buttons
 * and creates the 3D model for the garage view. Init must run first to bind the menu and wire the
 * equip button. RefreshMechsUI then resets the highlight to the customized mecha, and the equip
 * button later hands the highlighted mecha to the menu's SelectMech. At most one color button is
 * marked at a time, tracked in _currentColorButton.
 */
namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
	using UnityEngine;
	using TMPro;
	using System.Collections.Generic;
	using Characters;
	using UnityEngine.UI;

	//Panel for showing mecha selection info, mecha colors and the mecha model to view the player equipment
	public class InitialEquipmentSelectionMenu_Mecha : MonoBehaviour
	{
		[SerializeField] public Button selectButtonMecha;
		#region Serialized Fields
		[SerializeField] private GameObject mechsPanel;
		[SerializeField] public Button equipMechButton;

		[SerializeField] private TextMeshProUGUI mechaNameInPanelText;
		[SerializeField] private TextMeshProUGUI mechaDescriptionInPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatMaxHealth_InPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatWeight_InPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatMaxHeat_InPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatCoolingRate_InPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatEfficiency_InPanelText;
		[SerializeField] private TextMeshProUGUI mechaStatPower_InPanelText;

		[Header("COLORS")]
		[SerializeField] private List<ButtonChangeMechaColor> colorMechListButtons;
		#endregion

		private StatsTooltip mechaStatMaxHealth_Tooltip;
		private StatsTooltip mechaStatWeight_Tooltip;
		private StatsTooltip mechaStatMaxHeat_Tooltip;
		private StatsTooltip mechaStatCoolingRate_Tooltip;
		private StatsTooltip mechaStatEfficiency_Tooltip;
		private StatsTooltip mechaStatPower_Tooltip;

		#region Private Variables

		/// <summary>
		/// Color button currently showing its equipped icon; while it is null,
		/// GetCurrentSelectedColor reports Red.
		/// </summary>
		private ButtonChangeMechaColor _currentColorButton;
		/// <summary>
		/// Buttons spawned by the last RefreshMechsUI, kept so the next refresh can destroy them;
		/// created lazily on the first refresh.
		/// </summary>
		private List<GameObject> mechasButtonsOnCustomization;

		private InitialEquipmentSelectionMenuBehaviour _menu;
		/// <summary>
		/// Mecha the equip button acts on; RefreshMechsUI resets it to the customized mecha and
		/// SetHighlightedMecha moves it as the player browses.
		/// </summary>
		private MechaEntity _highlightedMecha;
		#endregion

		public void Init(InitialEquipmentSelectionMenuBehaviour menu)
		{
			_menu = menu;

		
			// Listeners are cleared first so calling Init again leaves exactly one handler on the
			// button.
			equipMechButton.onClick.RemoveAllListeners();
			equipMechButton.onClick.AddListener(OnEquipMechaButtonPress);
		}
	
		/// <summary>
		/// Invoked by the "Equip Mech" button on the mecha selection menu.
		/// </summary>
		private void OnEquipMechaButtonPress()
		{
			// Plays sequence 1 of the menu's TweenLauncher after the selection is applied, so the
			// menu object needs that component.
			_menu.SelectMech(_highlightedMecha);
			_menu.GetComponent<TweenLauncher>().LaunchSequence(1);
		}

		#region MonoBehaviour callbacks
	
		/// <summary>
		/// Rebuilds the list from scratch on every call. The equip button starts disabled because
		/// the highlight is reset to the mecha already being customized.
		/// </summary>
		public void RefreshMechsUI(MechaEntity currentCustomizedMecha)
		{
			_highlightedMecha = currentCustomizedMecha;
			equipMechButton.interactable = false;

			if (mechasButtonsOnCustomization == null)
			{
				mechasButtonsOnCustomization = new List<GameObject>();
			}
				
			for (int i = 0; i < mechasButtonsOnCustomization.Count; i++)
			{
				// Unity defers Destroy to the end of the frame, so the old buttons still exist
				// while new ones are spawned; the list itself is cleared at once.
				Destroy(mechasButtonsOnCustomization[i]);
			}
			mechasButtonsOnCustomization.Clear();

			var defaultMechas = RepresentationPool.instance.GetDefaultMechas();
			for (int i = 0; i < defaultMechas.Count; i++)
			{
				GameObject mechaInstancedButton = Instantiate(RepresentationPool.instance.prefab_MechaSelectionButton, mechsPanel.transform);
				mechasButtonsOnCustomization.Add(mechaInstancedButton);

				//Init button
				MechSelectionOnMechMenuButton instancedButton = mechaInstancedButton.GetComponent<MechSelectionOnMechMenuButton>();
				// Each button receives the customized mecha's selected color, not a color stored
				// on the default mecha.
				instancedButton.Init(
					defaultMechas[i], _menu, this, currentCustomizedMecha.currentMechaColorSelected);
			
				//Show Hightlight
				if (defaultMechas[i].iD == currentCustomizedMecha.iD)
				{
					instancedButton.ShowHideEquippedIcon(true);
				}else 
				{
					instancedButton.ShowHideEquippedIcon(false);
				}
			}

      
			// With non-mouse input the first spawned button takes UI focus; element 0 is indexed,
			// so at least one default mecha is needed.
			if (!InputManager.instance.IsControllingWithMouse)
				MasterUI.Instance.SetNewUISelectedGO(mechasButtonsOnCustomization[0]);

			RefreshHighlightedMechaColor(_highlightedMecha);
		}

		private void Awake()
		{
			mechaStatMaxHealth_Tooltip = mechaStatMaxHealth_InPanelText.GetComponent<StatsTooltip>();
			mechaStatWeight_Tooltip = mechaStatWeight_InPanelText.GetComponent<StatsTooltip>();
			mechaStatMaxHeat_Tooltip = mechaStatMaxHeat_InPanelText.GetComponent<StatsTooltip>();
			mechaStatCoolingRate_Tooltip = mechaStatCoolingRate_InPanelText.GetComponent<StatsTooltip>();
			mechaStatEfficiency_Tooltip = mechaStatEfficiency_InPanelText.GetComponent<StatsTooltip>();
			mechaStatPower_Tooltip = mechaStatPower_InPanelText.GetComponent<StatsTooltip>();
		}

		#endregion

		/// <summary>
		/// Moves the equipped icon from the previous color button to the given one; the argument
		/// must not be null.
		/// </summary>
		public void SetCurrentColorButton(ButtonChangeMechaColor button)
		{
			if (_currentColorButton != null)
			{
				_currentColorButton.ShowHideEquippedIcon(false);
			}
		
			_currentColorButton = button;
			_currentColorButton.ShowHideEquippedIcon(true);
		}

		public RepresentationPool.CurrentMechaColor GetCurrentSelectedColor()
		{
			if (_currentColorButton != null)
			{
				return _currentColorButton.buttonColor;
			}
			else
			{
				return RepresentationPool.CurrentMechaColor.Red;
			}
		}

		/// <summary>
		/// Marks the button whose color equals the mecha's selected color and hides the icon on
		/// every other one. If none matches, _currentColorButton keeps its old reference though its
		/// icon is now hidden, so GetCurrentSelectedColor still returns that color.
		/// </summary>
		public void RefreshHighlightedMechaColor(MechaEntity currentCustomizedMecha)
		{
			for (int i = 0; i < colorMechListButtons.Count; i++)
			{
				if (colorMechListButtons[i].buttonColor == currentCustomizedMecha.currentMechaColorSelected)
				{
					SetCurrentColorButton(colorMechListButtons[i]);
				}else {
					colorMechListButtons[i].ShowHideEquippedIcon(false);
				}
			}
		}

		/// <summary>
		/// Equipping is enabled only when the highlighted mecha's iD differs from the menu's
		/// current customized mecha, so re-picking the equipped one leaves the button disabled.
		/// </summary>
		public void SetHighlightedMecha(MechaEntity mecha)
		{
			_highlightedMecha = mecha;
			equipMechButton.interactable = _highlightedMecha.iD != _menu.currentCustomizedMecha.iD;
		}

		/// <summary>
		/// Targets the highlighted mecha, or the customized one when nothing is highlighted. The
		/// model is passed by ref and built only when the caller's reference is null, so the caller
		/// keeps one instance across openings and must clear it to get a new model.
		/// </summary>
		public void OpenMechaPanel(MechaEntity currentCustomizedMecha, ref GameObject mechaCustomModel)
		{
			MechaEntity targetMech = null;
			
			if (_highlightedMecha != null)
			{
				targetMech = _highlightedMecha;
			}
			else
			{
				targetMech = currentCustomizedMecha;
			}

			if (mechaCustomModel == null)
			{
				// A new model is instantiated from the mecha's representation prefab, registered
				// with the garage camera overlay, colored through MechaColorModelInstantiator and
				// given the menu's current rotation.
				mechaCustomModel = Instantiate(RepresentationPool.instance.GetMechaRepresentation(targetMech.iD));
				_menu.cameraOverlayMechGarage.InitCustomMech(mechaCustomModel, targetMech);

				mechaCustomModel.GetComponent<MechaColorModelInstantiator>().Init(targetMech, false);
				mechaCustomModel.transform.rotation = _menu.currentRotation; 
			}
		
			for (int i = 0; i < colorMechListButtons.Count; i++)
			{
				// Every color button is re-initialised with the menu each time the panel opens,
				// before its highlight state is set.
				colorMechListButtons[i].Init(_menu);
			
				if (colorMechListButtons[i].buttonColor == targetMech.currentMechaColorSelected)
				{
					SetCurrentColorButton(colorMechListButtons[i]);
				}else {
					colorMechListButtons[i].ShowHideEquippedIcon(false);
				}
			}

			// Opening the panel leaves equipping disabled.
			equipMechButton.interactable = false;
		}

		/// <summary>
		/// Reads the Base-prefixed stats rather than the MaxHealth, MaxHeat and similar values the
		/// info panel reads. It sets the equip button interactable no matter which mecha is shown.
		/// </summary>
		public void ShowMechInfo(MechaEntity currentMechaSelected)
		{
			equipMechButton.interactable = true;
			mechaNameInPanelText.SetText(LocalizationManager.GetLocalizedValue(currentMechaSelected.characterName,
				mechaNameInPanelText));
			mechaDescriptionInPanelText.SetText(LocalizationManager.GetLocalizedValue(
				currentMechaSelected.characterDescription, mechaDescriptionInPanelText));

			// Sprite indices follow the info panel's mapping; there is no AP readout here, so
			// index 1 is not used.
			mechaStatMaxHealth_InPanelText.text = "<sprite=0> " + currentMechaSelected.BaseMaxHealth;
			mechaStatMaxHealth_Tooltip.Init("ST_MaxHealth_name", "ST_MaxHealth_description");

			mechaStatWeight_InPanelText.text = "<sprite=2>  " + currentMechaSelected.BaseMovementActionPointsCost;
			mechaStatWeight_Tooltip.Init("ST_Weight_name", "ST_Weight_description");

			mechaStatMaxHeat_InPanelText.text = "<sprite=3>  " + currentMechaSelected.BaseMaxHeat;
			mechaStatMaxHeat_Tooltip.Init("ST_MaxHeat_name", "ST_MaxHeat_description");

			// Cooling rate is appended raw here, without the FormatNumber call the info panel
			// uses.
			mechaStatCoolingRate_InPanelText.text = "<sprite=4>  " + currentMechaSelected.BaseHeatLostPerTurn;
			mechaStatCoolingRate_Tooltip.Init("ST_CoolingRate_name", "ST_CoolingRate_description");

			mechaStatEfficiency_InPanelText.text = "<sprite=5>  " + currentMechaSelected.BaseHeatModifier.ToString("0.00");
			mechaStatEfficiency_Tooltip.Init("ST_Efficiency_name", "ST_Efficiency_description");

			mechaStatPower_InPanelText.text = "<sprite=6>  " + currentMechaSelected.BaseHeatPowerModifier.ToString("0.00");
			mechaStatPower_Tooltip.Init("ST_Power_name", "ST_Power_description");
		}
	}
}
