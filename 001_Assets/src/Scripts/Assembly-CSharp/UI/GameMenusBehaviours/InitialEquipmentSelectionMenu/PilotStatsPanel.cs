/*
 * Shows a pilot's six stat modifiers as icon-plus-value labels with tooltips, or as
 * icon-plus-question-marks when the pilot is locked. ShowPilotInfo first makes sure the tooltip
 * components are cached, then formats every modifier and hands it to SetText. SetText chooses
 * between the real value and the locked placeholder. The sprite indices and tooltip keys match
 * those used for the mecha stats, and index 1 is not used here.
 */
using System.Runtime.CompilerServices;
using Cysharp.Text;
using BraraVio.Unity.Runtime.Utils;
using Modules;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class PilotStatsPanel : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _pilotStatMaxHealthText;
        [SerializeField] private TextMeshProUGUI _pilotStatWeightText;
        [SerializeField] private TextMeshProUGUI _pilotStatMaxHeatText;
        [SerializeField] private TextMeshProUGUI _pilotStatCoolingRateText;
        [SerializeField] private TextMeshProUGUI _pilotStatEfficiencyText;
        [SerializeField] private TextMeshProUGUI _pilotStatPowerText;
        [SerializeField] private Color _colorPositive;
        [SerializeField] private Color _colorNegative;
        private StatsTooltip _pilotStatMaxHealthTooltip;
        private StatsTooltip _pilotStatWeightTooltip;
        private StatsTooltip _pilotStatMaxHeatTooltip;
        private StatsTooltip _pilotStatCoolingRateTooltip;
        private StatsTooltip _pilotStatEfficiencyTooltip;
        private StatsTooltip _pilotStatPowerTooltip;

        /// <summary>
        /// This method is virtual so that PilotLorePanel can add its lore fields after this stat
        /// pass.
        /// </summary>
        public virtual void ShowPilotInfo(PilotEntity currentPilotSelected, bool unlocked)
        {
            EnsureTooltips();
            // Max health and max heat are scaled by 100 before formatting, so a modifier of 0.15
            // is passed as 15. The other four stats are passed unscaled.
            SetText(_pilotStatMaxHealthText, unlocked, 0,
                MbsStringUtils.FormatNumber(currentPilotSelected.MaxHealthModifier * 100f, 0, true, true,
                    true, false, 0f));
            _pilotStatMaxHealthTooltip.Init("ST_MaxHealth_name", "ST_MaxHealth_description");

            SetText(_pilotStatWeightText, unlocked, 2,
                MbsStringUtils.FormatNumber(currentPilotSelected.MovementActionPointsCostModifier, 0,
                    true, false, true, true, 0f));
            _pilotStatWeightTooltip.Init("ST_Weight_name", "ST_Weight_description");

            SetText(_pilotStatMaxHeatText, unlocked, 3,
                MbsStringUtils.FormatNumber(currentPilotSelected.MaxHeatModifier * 100f, 0, true, true,
                    true, false, 0f));
            _pilotStatMaxHeatTooltip.Init("ST_MaxHeat_name", "ST_MaxHeat_description");

            SetText(_pilotStatCoolingRateText, unlocked, 4,
                MbsStringUtils.FormatNumber(currentPilotSelected.HeatLostPerTurnModifier, 0, true,
                    true, true, false, 0f));
            _pilotStatCoolingRateTooltip.Init("ST_CoolingRate_name", "ST_CoolingRate_description");

            SetText(_pilotStatEfficiencyText, unlocked, 5,
                MbsStringUtils.FormatNumber(currentPilotSelected.HeatEfficency, 2, true, false, true, false, 0f));
            _pilotStatEfficiencyTooltip.Init("ST_Efficiency_name", "ST_Efficiency_description");

            // Power is the only stat that passes 0.5f as the formatter's last argument; every
            // other call passes 0f.
            SetText(_pilotStatPowerText, unlocked, 6,
                MbsStringUtils.FormatNumber(currentPilotSelected.HeatPowerModifier, 2, true, false, true, false, 0.5f));
            _pilotStatPowerTooltip.Init("ST_Power_name", "ST_Power_description");
        }

        /// <summary>
        /// Locked labels show the icon and " ???" in white. Unlocked labels keep whatever color
        /// they already had. The caller computes the formatted value even when it is not shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetText(TMP_Text text, bool unlocked, int spriteIndex, string value)
        {
            if (!unlocked)
            {
                text.text = TextSprite(spriteIndex) + " ???";
                text.color = Color.white;
                return;
            }

            text.text = TextSprite(spriteIndex) + " " + value;
        }

        /// <summary>
        /// Index 3 gives "&lt;size=80%&gt;&lt;sprite=3&gt;&lt;/size&gt;", a TextMeshPro sprite tag
        /// drawn at 80% size.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string TextSprite(int spriteIndex)
        {
            return ZString.Format("<size=80%><sprite={0}></size>", spriteIndex);
        }

        /// <summary>
        /// This runs on every ShowPilotInfo call, so the tooltips are found on first use without
        /// relying on an Awake method.
        /// </summary>
        private void EnsureTooltips()
        {
            EnsureTooltip(ref _pilotStatMaxHealthTooltip, _pilotStatMaxHealthText);
            EnsureTooltip(ref _pilotStatWeightTooltip, _pilotStatWeightText);
            EnsureTooltip(ref _pilotStatMaxHeatTooltip, _pilotStatMaxHeatText);
            EnsureTooltip(ref _pilotStatCoolingRateTooltip, _pilotStatCoolingRateText);
            EnsureTooltip(ref _pilotStatEfficiencyTooltip, _pilotStatEfficiencyText);
            EnsureTooltip(ref _pilotStatPowerTooltip, _pilotStatPowerText);
        }

        /// <summary>
        /// Looks up the StatsTooltip on the label's own GameObject only while the cached reference
        /// is null, so after the first hit each call costs just a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void EnsureTooltip(ref StatsTooltip tooltip, TextMeshProUGUI source)
        {
            if (tooltip == null) tooltip = source.GetComponent<StatsTooltip>();
        }
    }
}
