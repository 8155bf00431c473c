/*
 * Fills a card that describes one attack module and can color its stats against another module.
 * Init stores the module, disables the EventTrigger unless sounds are wanted, and fills the stat
 * lines through RefreshPanelInfo. It then picks the title color, icon and tint by weapon or
 * ability type and hands the module to the level panel. RefreshPanelInfo can also run on its own
 * to refresh the text without touching the title. The public CompareIntsToSetColorsAndSymbols
 * colors five stat lines by comparing an equipped module with a compared one.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BraraVio.Unity.Runtime.Utils;
using System.Runtime.CompilerServices;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RewardUIElements;
using Cysharp.Text;

public class AttackModuleButtonBehaviour : AbstractModuleButtonBehaviour<Modules.AttackModuleEntity>
{
    [SerializeField] private TextMeshProUGUI moduleTypeText;
    [SerializeField] private Image ModuleButtonImage;
    [SerializeField] private TextMeshProUGUI ModuleNameText;
    [SerializeField] private TextMeshProUGUI ModuleDescriptionText;

    [Header("Stats")]
    [SerializeField] private TextMeshProUGUI ModuleStat1Text;
    [SerializeField] private TextMeshProUGUI ModuleStat2Text;
    [SerializeField] private TextMeshProUGUI ModuleStat3Text;
    [SerializeField] private TextMeshProUGUI ModuleStat4Text;
    [SerializeField] private TextMeshProUGUI ModuleStat5Text;

    [Header("Other")]
    [SerializeField] private GameObject titleIconGameObjectParent;
    [SerializeField] private Image moduleTypeIcon;
    [SerializeField] private Image _moduleIconBackground;
    [SerializeField] private Color _iconTintWeapon;
    [SerializeField] private Color _iconTintAbility;
    /// <summary>
    /// Parsed from a hex string for each attack type in Init. For a type that is neither weapon nor
    /// ability, it keeps whatever value it held before.
    /// </summary>
    private Color colorToUse;

    [SerializeField] private ModuleLevelUIPanelBehaviour moduleLevelBehaviour;

    [SerializeField] private TextMeshProUGUI rangeText;
    [SerializeField] private Image rangeImage;
    [SerializeField] private Image impactImage;


    public void Init(Modules.AttackModuleEntity currentModule, bool _shouldShowTitle = false, bool _shouldUseSounds = false)
    {
        if (!_shouldUseSounds)
        {
            // Needs an EventTrigger on this same object; disabling it stops the trigger's events.
            GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;//workaround to temporarily disable sounds (written in haste)
        }
        moduleInButton = currentModule;

        RefreshPanelInfo(currentModule);

        if (currentModule.attackType == Modules.AttackModuleType.Weapon)
        {
            // TryParseHtmlString writes the parsed color into colorToUse, and its success flag is
            // ignored.
            ColorUtility.TryParseHtmlString("#f8655c", out colorToUse);

            moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("main_weapon", moduleTypeText));
            moduleTypeIcon.sprite = RepresentationPool.instance.uiSprPrimaryWeaponModuleIconType;
            _moduleIconBackground.color = _iconTintWeapon;
        }
        else if (currentModule.attackType == Modules.AttackModuleType.Ability)
        {
            ColorUtility.TryParseHtmlString("#BE5AFF", out colorToUse);
            moduleTypeText.SetText(LocalizationManager.GetLocalizedValue("special_ability", moduleTypeText));
            moduleTypeIcon.sprite = RepresentationPool.instance.uiSprSpecialAbilityModuleIconType;
            _moduleIconBackground.color = _iconTintAbility;
        }

        moduleTypeIcon.color = colorToUse;
        moduleTypeText.color = colorToUse;

        // The title row is shown only when the caller asks; the default is false.
        titleIconGameObjectParent.SetActive(_shouldShowTitle);

        moduleLevelBehaviour.Init(currentModule);
    }
    public void RefreshPanelInfo(Modules.AttackModuleEntity currentModule)
    {
        ModuleButtonImage.sprite = RepresentationPool.instance.GetMechaUISprites(currentModule.ID);

        ModuleNameText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.moduleName, ModuleNameText));
        ModuleDescriptionText.SetText(LocalizationManager.GetLocalizedValue(currentModule.Data.description, ModuleDescriptionText));

        // Stat 1 always shows Damage, but the module ID picks which sprite index and tooltip keys
        // go with it: one for this ID, one for the next, and the damage ones otherwise.
        if (currentModule.ID == "mod_EmergencyDron")
        {
            ModuleStat1Text.text = ZString.Concat(BuildIconText(0), currentModule.Damage);
            ModuleStat1Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_TargetHeal_name", tooltipDescription: "ST_TargetHeal_description");

        }
        else if (currentModule.ID == "mod_BallisticShield")
        {
            ModuleStat1Text.text = ZString.Concat(BuildIconText(4), currentModule.Damage);
            ModuleStat1Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Shield_name", tooltipDescription: "ST_Shield_description");

        }
        else//danio
        {
            ModuleStat1Text.text = ZString.Concat(BuildIconText(8), currentModule.Damage);
            ModuleStat1Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Damage_name", tooltipDescription: "ST_Damage_description");


        }




        // Stats 2 to 5 are the same for every attack module. Each line is an inline sprite tag
        // followed by the value, plus a StatsTooltip that must sit on the same object.
        ModuleStat2Text.text = ZString.Concat(BuildIconText(9), currentModule.HeatToAddToTarget);
        ModuleStat2Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_TargetHeat_name", tooltipDescription: "ST_TargetHeat_description");


        ModuleStat3Text.text = ZString.Concat(BuildIconText(3), currentModule.HeatToAddToAttacker);
        ModuleStat3Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Heat_name", tooltipDescription: "ST_Heat_description");


        ModuleStat4Text.text = ZString.Concat(BuildIconText(2), currentModule.MovementActionPointsCostModifier);
        ModuleStat4Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_Weight_name", tooltipDescription: "ST_Weight_description");


        ModuleStat5Text.text = ZString.Concat(BuildIconText(1), currentModule.ActionPointsCost);
        ModuleStat5Text.gameObject.GetComponent<StatsTooltip>().Init(tooltipTitle: "ST_APCost_name", tooltipDescription: "ST_APCost_description");


        // The range label is localized, wrapped in rich-text color and size tags, and followed by
        // the bold value.
        rangeText.text = "<color=orange><size=85%>" + LocalizationManager.GetLocalizedValue("ST_Range_name", rangeText) + "</size></color>  <b>" + currentModule.Range + "</b>";
        rangeImage.sprite = RepresentationPool.instance.GetRangeTypeRepresentation(currentModule.RangeType);
        impactImage.sprite = RepresentationPool.instance.GetImpactTypeRepresentation(currentModule.ImpactType);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string BuildIconText(int spriteIndex)
    {
        return string.Format("<size=80%><sprite={0}></size> ", spriteIndex);
    }
    /// <summary>
    /// Colors each stat line by comparing the matching field. Movement and AP cost are passed with
    /// moreIsBetter true, the other three with false. Stat 1 is compared on Damage whatever its
    /// icon shows.
    /// </summary>
    public void CompareIntsToSetColorsAndSymbols(Modules.AttackModuleEntity equippedAttackModule, Modules.AttackModuleEntity comparedAttackModule)
    {
        CompareIntsToSetColorsAndSymbols(equippedAttackModule.MovementActionPointsCostModifier, comparedAttackModule.MovementActionPointsCostModifier, ModuleStat4Text, true);
        CompareIntsToSetColorsAndSymbols(equippedAttackModule.Damage, comparedAttackModule.Damage, ModuleStat1Text, false);
        CompareIntsToSetColorsAndSymbols(equippedAttackModule.HeatToAddToAttacker, comparedAttackModule.HeatToAddToAttacker, ModuleStat3Text, false);
        CompareIntsToSetColorsAndSymbols(equippedAttackModule.ActionPointsCost, comparedAttackModule.ActionPointsCost, ModuleStat5Text, true);
        CompareIntsToSetColorsAndSymbols(equippedAttackModule.HeatToAddToTarget, comparedAttackModule.HeatToAddToTarget, ModuleStat2Text, false);
    }
    /// <summary>
    /// Green when the compared value is larger and moreIsBetter is true, or smaller and it is
    /// false. Red in the two opposite cases, white on a tie. E.g. equipped 5, compared 3 and
    /// moreIsBetter false give green.
    /// </summary>
    private void CompareIntsToSetColorsAndSymbols(int moduleEquippedInt, int moduleToCompareInt, TextMeshProUGUI textToChange, bool moreIsBetter)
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
