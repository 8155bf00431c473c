/*
 * Fills a mecha selection button's seven stat labels from a mecha entity and points each label's
 * tooltip at its name and description keys. Awake caches the StatsTooltip found on each label's
 * own GameObject. UpdateInfo then writes the text and initializes those cached tooltips, so
 * UpdateInfo relies on Awake having run first.
 */
using Characters;
using BraraVio.Unity.Runtime.Utils;
using TMPro;
using UnityEngine;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.MechaSelectionButton
{
    public class EquipmentMenuMechaSelectionButton_Stats : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI mechaStatMaxHealthText;
        [SerializeField] private TextMeshProUGUI mechaStatMaxAPText;
        [SerializeField] private TextMeshProUGUI mechaStatWeightText;
        [SerializeField] private TextMeshProUGUI mechaStatMaxHeatText;
        [SerializeField] private TextMeshProUGUI mechaStatCoolingRateText;
        [SerializeField] private TextMeshProUGUI mechaStatEfficiencyText;
        [SerializeField] private TextMeshProUGUI mechaStatPowerText;
        /// <summary>
        /// These tooltip components are taken from the matching text labels in Awake. None of them
        /// is assigned in the Inspector.
        /// </summary>
        private StatsTooltip mechaStatMaxAPTooltip;
        private StatsTooltip mechaStatMaxHealthTooltip;
        private StatsTooltip mechaStatMaxHeatTooltip;
        private StatsTooltip mechaStatWeightTooltip;
        private StatsTooltip mechaStatCoolingRateTooltip;
        private StatsTooltip mechaStatEfficiencyTooltip;
        private StatsTooltip mechaStatPowerTooltip;

        public void Awake()
        {
            // GetComponent looks only on the label's own GameObject. A label without a
            // StatsTooltip leaves its field null, and UpdateInfo then fails when it calls Init on
            // it.
            mechaStatMaxHealthTooltip = mechaStatMaxHealthText.GetComponent<StatsTooltip>();
            mechaStatMaxAPTooltip = mechaStatMaxAPText.GetComponent<StatsTooltip>();
            mechaStatWeightTooltip = mechaStatWeightText.GetComponent<StatsTooltip>();
            mechaStatMaxHeatTooltip = mechaStatMaxHeatText.GetComponent<StatsTooltip>();
            mechaStatCoolingRateTooltip = mechaStatCoolingRateText.GetComponent<StatsTooltip>();
            mechaStatEfficiencyTooltip = mechaStatEfficiencyText.GetComponent<StatsTooltip>();
            mechaStatPowerTooltip = mechaStatPowerText.GetComponent<StatsTooltip>();
        }

        /// <summary>
        /// Each label gets a TextMeshPro sprite tag with a fixed index, followed by the value. The
        /// icon order in the sprite asset must therefore match these indices.
        /// </summary>
        public void UpdateInfo(MechaEntity myMecha)
        {
            mechaStatMaxHealthText.text = "<sprite=0> " + myMecha.MaxHealth;
            mechaStatMaxHealthTooltip.Init("ST_MaxHealth_name", "ST_MaxHealth_description");

            mechaStatMaxAPText.text = "<sprite=1> " + myMecha.MaxActionPoints;
            mechaStatMaxAPTooltip.Init("ST_MaxAP_name", "ST_MaxAP_description");

            // The weight label shows the mecha's movement action point cost.
            mechaStatWeightText.text = "<sprite=2> " + myMecha.MovementActionPointsCost;
            mechaStatWeightTooltip.Init("ST_Weight_name", "ST_Weight_description");

            mechaStatMaxHeatText.text = "<sprite=3> " + myMecha.MaxHeat;
            mechaStatMaxHeatTooltip.Init("ST_MaxHeat_name", "ST_MaxHeat_description");

            // Cooling rate goes through the shared number formatter with zero decimals, unlike
            // efficiency and power below, which use a fixed format string.
            mechaStatCoolingRateText.text = "<sprite=4> " +
                                            MbsStringUtils.FormatNumber(myMecha.HeatLostPerTurn, 0, false,
                                                true, false, false, 0f);
            mechaStatCoolingRateTooltip.Init("ST_CoolingRate_name", "ST_CoolingRate_description");

            // The format "0.00" always gives two decimals: 1.5 becomes "1.50" and 2 becomes
            // "2.00".
            mechaStatEfficiencyText.text = "<sprite=5> " + myMecha.HeatEfficency.ToString("0.00");
            mechaStatEfficiencyTooltip.Init("ST_Efficiency_name", "ST_Efficiency_description");

            mechaStatPowerText.text = "<sprite=6> " + myMecha.HeatPower.ToString("0.00");
            mechaStatPowerTooltip.Init("ST_Power_name", "ST_Power_description");
        }
    }
}
