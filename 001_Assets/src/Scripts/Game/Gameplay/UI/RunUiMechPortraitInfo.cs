/*
 * Shows one mech on the run map: Init caches the child Slider, binds the entity, and fills the
 * pilot level, pilot and mech images, health and perk icons. UpdateHealth can be called again
 * later. The module comparison popup shows the equipped module of a given type and is hidden on
 * request. Init must run before UpdateHealth, which uses the cached slider and entity.
 */
using System.Collections;
using System.Collections.Generic;
using Cysharp.Text;
using DeckRX.ZaltaVio;
using TMPro;
using UI.HUD_Elements;
using UI.HUD_Elements.PilotProgression;
using UnityEngine;
using UnityEngine.UI;

namespace States
{
    public class RunUiMechPortraitInfo : MonoBehaviour
    {
        [SerializeField] public MbsButton rootButton;
        [SerializeField] public XpRunNodeMapTooltip rootTooltip;
        [SerializeField] Image pilotImage;
        [SerializeField] Image mechImage;
        [SerializeField] TextMeshProUGUI mechHealth;


        [Header("Level and Perks")]
        [SerializeField] private TextMeshProUGUI pilotLevelText;
        [SerializeField] private Image _pilotPerkIconsBackground;
        [SerializeField] private UiPilotPerkIcon[] _pilotPerkIcons;

        public GameObject perkIconsFatherGO;

        public Characters.MechaEntity thisMechaEntity;

        [Header("Utils")]
        [SerializeField] private PortraitEquippedModuleComparisonPopup _moduleComparisonPopup;

        Slider portraitSlider;

        public void Init(Characters.MechaEntity _thisMechaEntity, Sprite _pilotImage, Sprite _mechImage, int _maxHealth, int _currentHealth)
        {
            portraitSlider = GetComponentInChildren<Slider>();
            thisMechaEntity = _thisMechaEntity;
            pilotLevelText.SetText(_thisMechaEntity.EquippedPilot.pilotLevel.ToString("00"));
            pilotImage.sprite = _pilotImage;
            mechImage.sprite = _mechImage;

            UpdateHealth(_maxHealth, _currentHealth);

            RefreshPerks();
        }

        public void UpdateHealth(int _maxHealth, int _currentHealth)
        {
            // The text reads the entity's own health while the slider uses the parameters, so the
            // two agree only when callers pass the entity's values.
            mechHealth.SetTextFormat("{0} / {1}", thisMechaEntity.CurrentHealth, thisMechaEntity.MaxHealth);

            portraitSlider.maxValue = _maxHealth;
            portraitSlider.value = _currentHealth;

            // At full health the root button is disabled; nothing here enables it again, so a
            // later drop in health leaves it off.
            if (_currentHealth == _maxHealth)
            {
                rootButton.interactable = false;
            }
        }

        private void RefreshPerks()
        {
            // Slots past the perk count are hidden, perks past the slot count are not shown, and
            // the background shows only with at least one perk.
            int count = thisMechaEntity.EquippedPilot.CountPerks();

            for (int i = 0; i < _pilotPerkIcons.Length; i++)
            {
                if (i >= count)
                {
                    _pilotPerkIcons[i].gameObject.SetActive(false);
                    continue;
                }

                Entities.LevelUpPerks.LevelUpPerk perk = thisMechaEntity.EquippedPilot.GetPerk(i);
                _pilotPerkIcons[i].gameObject.SetActive(true);
                _pilotPerkIcons[i].SetPerk(perk);
            }

            _pilotPerkIconsBackground.gameObject.SetActive(count > 0);
        }


        #region Methods - Utils - Shows and Hides Module Comparer Popup

        public void ShowModuleComparerPopup(Modules.ModuleData.Type moduleType)
        {
            _moduleComparisonPopup.gameObject.SetActive(true);

            // Types other than Weapon, Ability and Core leave the popup active without calling
            // Show, so it keeps whatever content it last had.
            switch (moduleType)
            {
                case Modules.ModuleData.Type.Weapon: 
                    _moduleComparisonPopup.Show(thisMechaEntity.equippedWeaponEntity);
                    break;

                case Modules.ModuleData.Type.Ability: 
                    _moduleComparisonPopup.Show(thisMechaEntity.equippedAbilityEntity);
                    break;

                case Modules.ModuleData.Type.Core: 
                    _moduleComparisonPopup.Show(thisMechaEntity.equippedCoreModuleEntity);
                    break;
            }
        }

        public void HideModuleComparerPopup()
        {
            _moduleComparisonPopup.gameObject.SetActive(false);
        }

        #endregion

    }
}
