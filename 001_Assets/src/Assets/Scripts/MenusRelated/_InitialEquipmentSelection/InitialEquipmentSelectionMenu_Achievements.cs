/*
 * Drives the achievements panel of the equipment menu. Opening it resets both counters, destroys
 * and rebuilds one button per achievement while counting the unlocked ones, and writes the
 * localized "completed: unlocked/total" line. For non-mouse input it selects the first button,
 * then plays tween sequence 0; closing plays sequence 1 and hides the close button. While the
 * panel is active, UpdateSelf keeps the scrollbar on the selected achievement button. Activate
 * shows the new-achievement marker and animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentSelectionMenu_Achievements : MonoBehaviour
    {
        [SerializeField] GameObject achievementsPanel;
        
        [SerializeField] public GameObject achievementButton;
        [SerializeField] TweenLauncher achievementButtonTL;

        [SerializeField] GameObject newAchievementFeedback;

        [SerializeField] public GameObject achievementPanel; //contains all achievements
        [SerializeField] GameObject achievementBackground;

        [SerializeField] GameObject closeAchievementButton;
        
        [SerializeField] public Scrollbar achievementsScrollbar;
        [SerializeField] TMPro.TextMeshProUGUI achievementsUnlockedText;

        /// <summary>
        /// RefreshAchievementsUI only adds to this counter. OnAchievementButtonClicked zeroes it
        /// first, so calling the refresh alone would count unlocked achievements again on top of
        /// the old value.
        /// </summary>
        int achievementsUnlocked = 0;
        int totalAchivements = 0;
        
        /// <summary>
        /// Buttons in the same order as the achievement collection. They are rebuilt from scratch
        /// on each refresh.
        /// </summary>
        public List<GameObject> achievementsButtons = new List<GameObject>();

        public void Activate()
        {
            newAchievementFeedback.SetActive(true);
            achievementButton.GetComponent<Animator>().Play("AchievementNewAchievement");
        }

        public void UpdateSelf()
        {
            if (achievementPanel.gameObject.activeSelf)
            {
                // Only reacts when the selected object carries an AchievementToShow; other
                // selections leave the scrollbar alone.
                if (MasterUI.Instance.myEventSystem.currentSelectedGameObject != null && MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<AchievementToShow>())
                { // Is selecting an achievement right now
                    int target = MasterUI.Instance.myEventSystem.currentSelectedGameObject.GetComponent<AchievementToShow>().buttonPosition;
                    SetScrollbar(achievementsScrollbar, target, achievementsButtons.Count);
                }
            }
        }
        
        public void SetScrollbar(Scrollbar scrollbar, int target, int qty)
        {
            // Maps a button index to a scrollbar value, where the first button gives 1 and the
            // last gives 0. Example with qty 5: target 0 gives 1, target 2 gives 1 - 2/4 = 0.5,
            // target 4 gives 0.
            scrollbar.value = 1 - (float)target / (qty - 1);
        }
        
        public void OnCloseAchievementButtonClicked()
        {
            achievementButtonTL.LaunchSequence(1);
            closeAchievementButton.SetActive(false);
        }
        
        public void OnAchievementButtonClicked()
        {
            achievementPanel.SetActive(true);
            achievementBackground.SetActive(true);
            
            newAchievementFeedback.SetActive(false);
            // Counters are reset before the refresh because the refresh accumulates into them.
            achievementsUnlocked = 0;
            totalAchivements = 0;
            
            RefreshAchievementsUI();
            // Built after the refresh so that both numbers reflect the rebuilt list, for example
            // "...: 7/20".
            achievementsUnlockedText.SetText(LocalizationManager.GetLocalizedValue("achievements_completed", achievementsUnlockedText) + ": " + achievementsUnlocked + "/" + totalAchivements);
            if (!InputManager.instance.IsControllingWithMouse)
            MasterUI.Instance.SetNewUISelectedGO(achievementsButtons[0]);
            achievementButtonTL.LaunchSequence(0);
            closeAchievementButton.SetActive(true);
        }
        
        public void RefreshAchievementsUI()
        {
            for (int i = 0; i < achievementsButtons.Count; i++)
            {
                // Old buttons are destroyed and the list is cleared before new ones are spawned,
                // so buttons never pile up across openings.
                Destroy(achievementsButtons[i]);
            }
            achievementsButtons.Clear();
            var achievementCollection = IgnitedSteelAchievements.GetAllAchievements();
            List<Achievement> achievementsAvailableList = new List<Achievement>(achievementCollection);
            totalAchivements = achievementsAvailableList.Count;
            for (int i = 0; i < achievementsAvailableList.Count; i++)
            {
                GameObject myButton = Instantiate(RepresentationPool.instance.Prefab_IndividualAchievement, achievementsPanel.transform);
                achievementsButtons.Add(myButton);
                AchievementToShow myButtonConfig = myButton.GetComponent<AchievementToShow>();
                // Each button gets its achievement and its index in the list.
                myButtonConfig.Init(achievementsAvailableList[i], i);
                if (IgnitedSteelAchievements.IsUnlocked(achievementsAvailableList[i].ID))
                {
                    achievementsUnlocked += 1;
                }
            }
        }
    }
}
