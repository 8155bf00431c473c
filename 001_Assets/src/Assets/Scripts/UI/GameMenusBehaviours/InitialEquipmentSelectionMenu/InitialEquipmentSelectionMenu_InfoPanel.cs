/*
 * Mirrors the mecha being customized in the equipment menu's summary panel: its portrait, pilot,
 * pack images, localized names and seven stat readouts with tooltips. Awake caches a StatsTooltip
 * from each stat label. Init must hand over the owning menu before SetStatsTexts or SelectPilot
 * run, since both read custom pilot names through it. The other methods refresh subsets of the
 * same widgets when a sub-panel opens or a pilot changes, so each call simply overwrites what an
 * earlier call wrote.
 */
namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
	using UnityEngine;
	using TMPro;
	using UnityEngine.UI;
	using BraraVio.Unity.Runtime.Utils;
	using Characters;

	public class InitialEquipmentSelectionMenu_InfoPanel : MonoBehaviour
	{
		#region Serialized Fields
		[SerializeField] private Image mechaImageInMainPanel;
		[SerializeField] private Image pilotImageInMainPanel;

		[SerializeField] private Image weaponPackImageInMainPanel;
		[SerializeField] private Image abilityPackImageInMainPanel;
		[SerializeField] private Image corePackImageInMainPanel;
	
		[SerializeField] private TextMeshProUGUI currentPilotText;
		[SerializeField] private TextMeshProUGUI currentPackText;
		[SerializeField] private TextMeshProUGUI currentMechaText;
		
		/// <summary>
		/// Each stat label is expected to carry a StatsTooltip component, which Awake looks up on
		/// the same object.
		/// </summary>
		[SerializeField] private TextMeshProUGUI mechaStatMaxHealthText;
		[SerializeField] private TextMeshProUGUI mechaStatMaxAPText;
		[SerializeField] private TextMeshProUGUI mechaStatWeightText;
		[SerializeField] private TextMeshProUGUI mechaStatMaxHeatText;
		[SerializeField] private TextMeshProUGUI mechaStatCoolingRateText;
		[SerializeField] private TextMeshProUGUI mechaStatEfficiencyText;
		[SerializeField] private TextMeshProUGUI mechaStatPowerText;
		#endregion

		/// <summary>
		/// Cached in Awake from the matching stat label so SetStatsTexts can set tooltip keys
		/// without a GetComponent call on every refresh.
		/// </summary>
		private StatsTooltip mechaStatMaxHealthTooltip;
		private StatsTooltip mechaStatMaxAPTooltip;
		private StatsTooltip mechaStatWeightTooltip;
		private StatsTooltip mechaStatMaxHeatTooltip;
		private StatsTooltip mechaStatCoolingRateTooltip;
		private StatsTooltip mechaStatEfficiencyTooltip;
		private StatsTooltip mechaStatPowerTooltip;

		#region Private Variables

		/// <summary>
		/// Set by Init; SetStatsTexts and SelectPilot dereference it for custom pilot names, so
		/// they fail if Init has not run.
		/// </summary>
		private InitialEquipmentSelectionMenuBehaviour _menu;

		#endregion

		#region MonoBehaviour callbacks

		public void Init(InitialEquipmentSelectionMenuBehaviour menu)
		{
			_menu = menu;
		}

		public void Awake()
		{
			mechaStatMaxHealthTooltip = mechaStatMaxHealthText.GetComponent<StatsTooltip>();
			mechaStatMaxAPTooltip = mechaStatMaxAPText.GetComponent<StatsTooltip>();
			mechaStatWeightTooltip = mechaStatWeightText.GetComponent<StatsTooltip>();
			mechaStatMaxHeatTooltip = mechaStatMaxHeatText.GetComponent<StatsTooltip>();
			mechaStatCoolingRateTooltip = mechaStatCoolingRateText.GetComponent<StatsTooltip>();
			mechaStatEfficiencyTooltip = mechaStatEfficiencyText.GetComponent<StatsTooltip>();
			mechaStatPowerTooltip = mechaStatPowerText.GetComponent<StatsTooltip>();
		}

		#endregion

		/// <summary>
		/// Fills pilot, pack and mecha visuals from the mecha's equipped weapon, ability and core
		/// entities, whereas SetStatsTexts reads the pack entity's weaponPack, abilityPack and
		/// corePack; it leaves the stat labels alone and does not consult custom pilot names.
		/// </summary>
		public void SetMechaToCustomize(MechaEntity currentCustomizedMecha)
		{
			pilotImageInMainPanel.sprite = RepresentationPool.instance.GetUISpritesRepresentation(currentCustomizedMecha.EquippedPilot.ID);
			currentPilotText.SetText(currentCustomizedMecha.EquippedPilot.GetPilotName(ref currentPilotText));
			currentPackText.SetText(LocalizationManager.GetLocalizedValue(currentCustomizedMecha.MyPackEntity.ID, currentPackText));
			weaponPackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.equippedWeaponEntity.ID);
			abilityPackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.equippedAbilityEntity.ID);
			corePackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.equippedCoreModuleEntity.ID);
			currentMechaText.SetText(LocalizationManager.GetLocalizedValue(currentCustomizedMecha.characterName, currentMechaText));
			currentPilotText.SetText(currentCustomizedMecha.EquippedPilot.GetPilotName(ref currentPilotText));
			mechaImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(currentCustomizedMecha.iD, currentCustomizedMecha.currentMechaColorSelected);
		}

		/// <summary>
		/// Full refresh including stats. Each label starts with a TextMeshPro inline sprite tag
		/// whose index picks the stat's icon from the sprite asset (0 health, 1 AP, 2 weight, 3 max
		/// heat, 4 cooling, 5 efficiency, 6 power), followed by the value.
		/// </summary>
		public void SetStatsTexts(MechaEntity currentCustomizedMecha)
		{
			string pilotID = currentCustomizedMecha.EquippedPilot.ID;
		
			currentMechaText.SetText(LocalizationManager.GetLocalizedValue(currentCustomizedMecha.characterName, currentMechaText));

			mechaImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(currentCustomizedMecha.iD, currentCustomizedMecha.currentMechaColorSelected);

			mechaStatMaxHealthText.text = "<sprite=0> " + currentCustomizedMecha.MaxHealth;
			mechaStatMaxHealthTooltip.Init("ST_MaxHealth_name", "ST_MaxHealth_description");

			mechaStatMaxAPText.text = "<sprite=1> " + currentCustomizedMecha.MaxActionPoints;
			mechaStatMaxAPTooltip.Init("ST_MaxAP_name", "ST_MaxAP_description");

			// The weight readout shows the mecha's movement action point cost.
			mechaStatWeightText.text = "<sprite=2>  " + currentCustomizedMecha.MovementActionPointsCost;
			mechaStatWeightTooltip.Init("ST_Weight_name","ST_Weight_description");

			mechaStatMaxHeatText.text = "<sprite=3>  " + currentCustomizedMecha.MaxHeat;
			mechaStatMaxHeatTooltip.Init("ST_MaxHeat_name","ST_MaxHeat_description");

			mechaStatCoolingRateText.text = "<sprite=4>  " + MbsStringUtils.FormatNumber(currentCustomizedMecha.HeatLostPerTurn);
			mechaStatCoolingRateTooltip.Init("ST_CoolingRate_name","ST_CoolingRate_description");

			// Efficiency and power are fixed to two decimals, so 1.5 shows as 1.50 and 2 as 2.00.
			mechaStatEfficiencyText.text = "<sprite=5>  " + currentCustomizedMecha.HeatEfficency.ToString("0.00");
			mechaStatEfficiencyTooltip.Init("ST_Efficiency_name","ST_Efficiency_description");

			mechaStatPowerText.text = "<sprite=6>  " + currentCustomizedMecha.HeatPower.ToString("0.00");
			mechaStatPowerTooltip.Init("ST_Power_name","ST_Power_description");

			// A custom name stored in the menu's equipment under this pilot ID takes precedence
			// over the pilot's own name.
			if (_menu.Equipment.TryGetCustomPilotName(pilotID, out string customName))
			{
				currentPilotText.text = customName;
			}
			else
			{
				currentPilotText.text = currentCustomizedMecha.EquippedPilot.GetPilotName(ref currentPilotText);
			}
		
			// The portrait is looked up by the same pilot ID used for the custom-name lookup
			// above.
			pilotImageInMainPanel.sprite = RepresentationPool.instance.GetUISpritesRepresentation(pilotID);

			currentPackText.SetText(LocalizationManager.GetLocalizedValue(currentCustomizedMecha.MyPackEntity.ID, currentPackText));	// Solo para traduccion
		
			weaponPackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.MyPackEntity.weaponPack.ID);
			abilityPackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.MyPackEntity.abilityPack.ID);
			corePackImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISprites(currentCustomizedMecha.MyPackEntity.corePack.ID);
		}
	
		/// <summary>
		/// Refreshes only the pilot portrait and name after a pilot change, with the same
		/// custom-name precedence as SetStatsTexts.
		/// </summary>
		public void SelectPilot(MechaEntity currentCustomizedMecha)
		{
			var pilotID = currentCustomizedMecha.EquippedPilot.ID;
			pilotImageInMainPanel.sprite = RepresentationPool.instance.GetUISpritesRepresentation(pilotID);
		
			if (_menu.Equipment.TryGetCustomPilotName(pilotID, out string customName))
			{
				currentPilotText.text = customName;
			}
			else
			{
				currentPilotText.text = currentCustomizedMecha.EquippedPilot.GetPilotName(ref currentPilotText);
			}
		}

		/// <summary>
		/// Refreshes only the mecha name and icon; the icon lookup takes both the mecha ID and its
		/// selected color, so a color change shows only after this or a full refresh.
		/// </summary>
		public void OpenMechaPanel(MechaEntity currentCustomizedMecha)
		{
			currentMechaText.SetText(LocalizationManager.GetLocalizedValue(currentCustomizedMecha.characterName, currentMechaText));
			mechaImageInMainPanel.sprite = RepresentationPool.instance.GetMechaUISpritesIcons(currentCustomizedMecha.iD, currentCustomizedMecha.currentMechaColorSelected);
		}

		/// <summary>
		/// Sets the pilot label from the pilot's own name without checking the menu's custom names.
		/// </summary>
		public void OpenPilotsPanel(MechaEntity currentCustomizedMecha)
		{
			currentPilotText.text = currentCustomizedMecha.EquippedPilot.GetPilotName(ref currentPilotText);
		}
	}
}
