/*
 * Fills a card that describes one core module and can color its stats against another core module.
 * Init stores the module, disables the EventTrigger unless sounds are wanted, and fills the name,
 * description and five stat lines through RefreshPanelInfo. It then sets the core title text, icon
 * and color and hands the module to the level panel. The comparison method colors four of the five
 * stat lines; the movement line keeps its color.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


using BraraVio.Unity.Runtime.Utils;
using System.Runtime.CompilerServices;
using Cysharp.Text;

public class CoreModuleButtonBehaviour : UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RewardUIElements.AbstractModuleButtonBehaviour<Modules.CoreModuleEntity>
{
    [SerializeField] private TextMeshProUGUI moduleTypeText;
    [SerializeField] private Image CoreButtonImage;
    [SerializeField] private TextMeshProUGUI CoreNameText;
    [SerializeField] private GameObject titleIconGameObjectParent;
    [SerializeField] private Image moduleTypeIcon;

    [Header("Stats")]
    [SerializeField] private TextMeshProUGUI CoreStat1Text;
    [SerializeField] private TextMeshProUGUI CoreStat2Text;
    [SerializeField] private TextMeshProUGUI CoreStat3Text;
    [SerializeField] private TextMeshProUGUI CoreStat4Text;
    [SerializeField] private TextMeshProUGUI CoreStat5Text;
    private Color colorToUse;
    [SerializeField] private TextMeshProUGUI CoreDescriptionText;
    [SerializeField] private ModuleLevelUIPanelBehaviour moduleLevelBehaviour;

    public void Init(Modules.CoreModuleEntity currentCoreModule, bool _shouldShowTitle = false, bool _shouldUseSounds = false)
    {
        if (!_shouldUseSounds)
        {
            GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;//workaround to temporarily disable sounds (written in haste)
        }
        moduleInButton = currentCoreModule;

        RefreshPanelInfo(currentCoreModule);

        moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("mech_core", moduleTypeText));
        moduleTypeIcon.sprite = RepresentationPool.instance.uiSprCoreModuleIconType;

        // Unlike the attack card, every core module uses one fixed hex color, and the parse
        // success flag is ignored.
        ColorUtility.TryParseHtmlString("#5cf8b3", out colorToUse);

        moduleTypeIcon.color = colorToUse;
        moduleTypeText.color = colorToUse;

        titleIconGameObjectParent.SetActive(_shouldShowTitle);

        moduleLevelBehaviour.Init(currentCoreModule);
    }

    public void RefreshPanelInfo(Modules.CoreModuleEntity currentCoreModule)
    {
        CoreButtonImage.sprite = RepresentationPool.instance.GetMechaUISprites(currentCoreModule.ID);
        CoreNameText.SetText(LocalizationManager.GetLocalizedValue(currentCoreModule.Data.moduleName, CoreNameText));

        CoreDescriptionText.SetText(LocalizationManager.GetLocalizedValue(currentCoreModule.Data.description, CoreDescriptionText));

        // Each line is the sprite tag from BuildIconText followed by the value, plus a
        // StatsTooltip that must exist on the same object for Init to be called.
        CoreStat1Text.text = ZString.Concat(BuildIconText(0), currentCoreModule.MaxHealthModifier);
        CoreStat1Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_MaxHealth_name", tooltipDescription: "ST_MaxHealth_description");

        // The two modifiers that are formatted with FormatNumber(2) are the ones the comparison
        // treats as floats; the other three print as they are.
        CoreStat2Text.text = ZString.Concat(BuildIconText(6), currentCoreModule.HeatPowerModifier.FormatNumber(2));
        CoreStat2Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Power_name", tooltipDescription: "ST_Power_description");

        CoreStat3Text.text = ZString.Concat(BuildIconText(5), currentCoreModule.HeatEfficencyModifier.FormatNumber(2));
        CoreStat3Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Efficiency_name", tooltipDescription: "ST_Efficiency_description");

        CoreStat4Text.text = ZString.Concat(BuildIconText(2), currentCoreModule.MovementActionPointsCostModifier);
        CoreStat4Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Weight_name", tooltipDescription: "ST_Weight_description");

        CoreStat5Text.text = ZString.Concat(BuildIconText(4), currentCoreModule.HeatLostPerTurnModifier);
        CoreStat5Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_CoolingRate_name", tooltipDescription: "ST_CoolingRate_description");
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string BuildIconText(int spriteIndex)
    {
        return string.Format("<size=80%><sprite={0}></size> ", spriteIndex);
    }

    /// <summary>
    /// Colors the max health, heat power, cooling and efficiency lines, all with moreIsBetter true.
    /// CoreStat4Text keeps whatever color it had.
    /// </summary>
    public void CompareIntsToSetColorsAndSymbols(Modules.CoreModuleEntity equippedCoreModule, Modules.CoreModuleEntity comparedCoreModule)
    {
        CompareToSetColorsAndSymbols(equippedCoreModule.MaxHealthModifier, comparedCoreModule.MaxHealthModifier, CoreStat1Text, true);
        CompareToSetColorsAndSymbols(equippedCoreModule.HeatPowerModifier, comparedCoreModule.HeatPowerModifier, CoreStat2Text, true);
        CompareToSetColorsAndSymbols(equippedCoreModule.HeatLostPerTurnModifier, comparedCoreModule.HeatLostPerTurnModifier, CoreStat5Text, true);
        CompareToSetColorsAndSymbols(equippedCoreModule.HeatEfficencyModifier, comparedCoreModule.HeatEfficencyModifier, CoreStat3Text, true);

    }
    /// <summary>
    /// Float comparison: with moreIsBetter true, a compared value above the equipped one turns the
    /// text green, one below turns it red, and only exact float equality gives white. E.g. equipped
    /// 1.2 and compared 1.5 give green.
    /// </summary>
    private void CompareToSetColorsAndSymbols(float moduleEquippedInt, float moduleToCompareInt, TextMeshProUGUI textToChange, bool moreIsBetter)
    {
        if (moduleEquippedInt > moduleToCompareInt)
        {
            if (moreIsBetter)
            {
                textToChange.color = MbsStringUtils.NICE_RED_TEXT_FIELD;
            }
            else
            {
                textToChange.color = MbsStringUtils.NICE_GREEN_TEXT_FIELD;
            }
        }
        else if (moduleEquippedInt < moduleToCompareInt)
        {
            if (moreIsBetter)
            {
                textToChange.color = MbsStringUtils.NICE_GREEN_TEXT_FIELD;
            }
            else
            {
                textToChange.color = MbsStringUtils.NICE_RED_TEXT_FIELD;
            }
        }
        else
        {
            textToChange.color = Color.white;
        }

    }

}
