/*
 * Fills a module detail panel with a sprite, a localized name and description, and up to five stat
 * lines. Core modules show five stats: health, max action points, cooling, efficiency and power.
 * Attack modules show four (movement cost, damage, heat, action point cost) and hide the fifth
 * line. Each stat line starts with a TextMeshPro sprite tag for its icon. The StatsTooltip
 * component on its GameObject gets the localization keys for that stat's name and description.
 */
using TMPro;
using BraraVio.Unity.Runtime.Utils;
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class InitialEquipmentModuleInfo : MonoBehaviour
{
    [SerializeField] Image ModuleImage;
    [SerializeField] TextMeshProUGUI ModuleNameText;
    [SerializeField] TextMeshProUGUI ModuleStat1Text;
    [SerializeField] TextMeshProUGUI ModuleStat2Text;
    [SerializeField] TextMeshProUGUI ModuleStat3Text;
    [SerializeField] TextMeshProUGUI ModuleStat4Text;
    [SerializeField] TextMeshProUGUI ModuleStat5Text;
    [SerializeField] TextMeshProUGUI ModuleDescriptionText;

    /// <summary>
    /// Any module that is not a core module is cast with "as" to AttackModuleEntity. Every other
    /// module is therefore expected to be an attack module.
    /// </summary>
    public void Init(ModuleEntity currentModule)
    {
        if (currentModule is CoreModuleEntity core)
        {
            ModuleImage.sprite = RepresentationPool.instance.GetMechaUISprites(core.ID);
            ModuleNameText.SetText(LocalizationManager.GetLocalizedValue(core.Data.moduleName, ModuleNameText));
            ModuleDescriptionText.SetText(LocalizationManager.GetLocalizedValue(core.Data.description, ModuleDescriptionText));

            ModuleStat1Text.text = "<sprite=0> " + MbsStringUtils.FormatNumber(core.MaxHealthModifier, 0, true);
            ModuleStat1Text.gameObject.GetComponent<StatsTooltip>().Init("ST_MaxHealth_name", "ST_MaxHealth_description");

            // The max action points modifier is appended as is, without FormatNumber.
            ModuleStat2Text.text = "<sprite=1> " + core.MaxActionPointsModifier;
            ModuleStat2Text.gameObject.GetComponent<StatsTooltip>().Init("ST_MaxAP_name", "ST_MaxAP_description");

            ModuleStat3Text.text = "<sprite=4> " + MbsStringUtils.FormatNumber(core.HeatLostPerTurnModifier, 0, false, true);
            ModuleStat3Text.gameObject.GetComponent<StatsTooltip>().Init("ST_CoolingRate_name", "ST_CoolingRate_description");

            ModuleStat4Text.text = "<sprite=5> " + MbsStringUtils.FormatNumber(core.HeatEfficencyModifier, 2, true);
            ModuleStat4Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Efficiency_name", "ST_Efficiency_description");
            // The fifth line is turned back on here because the attack branch hides it and the
            // panel may be reused.
            ModuleStat5Text.gameObject.SetActive(true);

            ModuleStat5Text.text = "<sprite=6> " + MbsStringUtils.FormatNumber(core.HeatPowerModifier, 2, true);
            ModuleStat5Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Power_name", "ST_Power_description");
        }
        else
        {
            AttackModuleEntity attack = currentModule as AttackModuleEntity;
            ModuleImage.sprite = RepresentationPool.instance.GetMechaUISprites(attack.ID);
            ModuleNameText.SetText(LocalizationManager.GetLocalizedValue(attack.Data.moduleName, ModuleNameText));
            ModuleDescriptionText.SetText(LocalizationManager.GetLocalizedValue(attack.Data.description, ModuleDescriptionText));

            ModuleStat1Text.text = "<sprite=2> " + MbsStringUtils.FormatNumber(attack.MovementActionPointsCostModifier, 0, true);
            ModuleStat1Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Weight_name", "ST_Weight_description");

            ModuleStat2Text.text = "<sprite=8> " + attack.Damage;
            ModuleStat2Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Damage_name", "ST_Damage_description");

            // Two module IDs reuse the second line for another meaning and overwrite the damage
            // text and tooltip set just above. For mod_EmergencyDron, Damage is shown as a heal
            // amount; for mod_BallisticShield, it is shown as a shield amount.
            if(currentModule.ID == "mod_EmergencyDron")
            {
                ModuleStat2Text.text = "<sprite=0> " + attack.Damage;
                ModuleStat2Text.gameObject.GetComponent<StatsTooltip>().Init("ST_TargetHeal_name", "ST_TargetHeal_description");
            }
            if (currentModule.ID == "mod_BallisticShield")
            {
                ModuleStat2Text.text = "<sprite=4> " + attack.Damage;
                ModuleStat2Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Shield_name", "ST_Shield_description");
            }

            ModuleStat3Text.text = "<sprite=3> " + attack.HeatToAddToAttacker;
            ModuleStat3Text.gameObject.GetComponent<StatsTooltip>().Init("ST_Heat_name", "ST_Heat_description");

            ModuleStat4Text.text = "<sprite=1> " + attack.ActionPointsCost;
            ModuleStat4Text.gameObject.GetComponent<StatsTooltip>().Init("ST_APCost_name", "ST_APCost_description");

            ModuleStat5Text.gameObject.SetActive(false);
        }
    }
}
