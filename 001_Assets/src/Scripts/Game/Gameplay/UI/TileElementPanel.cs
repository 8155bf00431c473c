/*
 * Fills a panel for one tile element. Init shows an icon and description by the element's id and,
 * for destroyable obstacles, adds penalty lines read from the current act settings. InitGenerators
 * instead picks a defend or attack icon and text by panel colour. RefreshHealthAndHeatOnPortraits
 * then redraws the health text and two layered bars from current and preview health, so one of the
 * Init methods must run first.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;
using PlayerControl;

namespace States
{
    public class TileElementPanel : MonoBehaviour
    {
        [SerializeField] private Image tileEffectImage;

        [Space(10)]

        [SerializeField] private Slider lightHealthBar;
        [SerializeField] private Slider darkHealthBar;
        [SerializeField] private TextMeshProUGUI healthBarText;
        [SerializeField] private TextMeshProUGUI moneyText;
        [SerializeField] private TextMeshProUGUI repairEffect;
        [SerializeField] private TextMeshProUGUI effectDescriptionText;

        public TileElementEntity levelObjectiveInPanel;
        /// <summary>
        /// These act-setting values are copied in Init for destroyable obstacles only; they stay
        /// zero for other elements.
        /// </summary>
        int moneyBuildings;
        int buildingDestroyedLessHealth;
        public void Init(TileElementEntity _levelObjectiveInPanel)
        {
            levelObjectiveInPanel = _levelObjectiveInPanel;

            tileEffectImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(levelObjectiveInPanel.id);
            effectDescriptionText.SetText(LocalizationManager.GetLocalizedValue(levelObjectiveInPanel.description, effectDescriptionText));

            if (_levelObjectiveInPanel is TileElementDestroyableObstacle)
            {
                moneyBuildings = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.buildingDestroyedMoney;
                buildingDestroyedLessHealth = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.buildingDestroyedLessHealth;
                effectDescriptionText.SetText(LocalizationManager.GetLocalizedValue(levelObjectiveInPanel.description, effectDescriptionText));
                // With a buildingDestroyedLessHealth of 10 this reads "-10% ", then TextMeshPro
                // inline sprite 0, then the localized penalty text.
                moneyText.SetText("-" + buildingDestroyedLessHealth + "% <sprite=0 > " + LocalizationManager.GetLocalizedValue("city_penalty_info", moneyText));
                // A buildingDestroyedMoney of 50 gives " -50" followed by inline sprite 7.
                repairEffect.SetText(" -" + moneyBuildings + "<sprite=7>");
            }
        }

        public void InitGenerators(TileElementEntity _levelObjectiveInPanel, bool _isPanelBlue)
        {
            
            levelObjectiveInPanel = _levelObjectiveInPanel;

            //Esto cambia si el init que me llama es de atacado o de defenso
            if (_isPanelBlue)
            {
                tileEffectImage.sprite = RepresentationPool.instance.uiSprLevelObjectiveDefend;
                effectDescriptionText.SetText(LocalizationManager.GetLocalizedValue("tile_element_objective_defend", effectDescriptionText));
            }
            else
            {
                tileEffectImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(levelObjectiveInPanel.id);
                effectDescriptionText.SetText(LocalizationManager.GetLocalizedValue("tile_element_objective_attack", effectDescriptionText));
            }

        }

        public void RefreshHealthAndHeatOnPortraits()
        {
            // The text shows preview health, not current health.
            healthBarText.text = levelObjectiveInPanel.currentHealthPreview.ToString() + " / " + levelObjectiveInPanel.maxHealth.ToString();

            // The lower of current and preview health goes to the light bar and the higher to the
            // dark bar, each as a fraction of max. Current 6, preview 8, max 10 gives light 0.6
            // and dark 0.8; current 8, preview 5 gives light 0.5 and dark 0.8. The float casts
            // keep these fractions from truncating to 0.
            if (levelObjectiveInPanel.currentHealth < levelObjectiveInPanel.currentHealthPreview)
            {
                lightHealthBar.value = ((float)levelObjectiveInPanel.currentHealth / levelObjectiveInPanel.maxHealth);

                darkHealthBar.value = (float)levelObjectiveInPanel.currentHealthPreview / levelObjectiveInPanel.maxHealth;
            }
            else
            {
                lightHealthBar.value = (float)levelObjectiveInPanel.currentHealthPreview / levelObjectiveInPanel.maxHealth;

                darkHealthBar.value = ((float)levelObjectiveInPanel.currentHealth / levelObjectiveInPanel.maxHealth);
            }
        }
    }
}
