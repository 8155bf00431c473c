/*
 * Opens and closes the new-game-plus panel. Opening activates the panel and its background, plays
 * tween sequence 0 and shows the close button. Closing plays sequence 1 and hides the close
 * button; the panel itself is not deactivated here.
 */
using Backend;
using DG.Tweening;
using Modules;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipmentSelectionMenu_NewGamePlus : MonoBehaviour
    {
        [SerializeField] GameObject newGamePlusPanel;
        
        [SerializeField] public GameObject newGamePlusButton;
        [SerializeField] TweenLauncher nGPButtonTL;

        [SerializeField] GameObject closeNGPButton;
        [SerializeField] GameObject nGPBackground;
        

        /// <summary>
        /// Same mapping as in the achievements panel: index 0 gives 1 and index qty-1 gives 0, so
        /// with qty 3 index 1 gives 0.5.
        /// </summary>
        public void SetScrollbar(Scrollbar scrollbar, int target, int qty)
        {
            scrollbar.value = 1 - (float)target / (qty - 1);
        }
        
        public void OnNewGamePlusButtonClicked()
        {
            newGamePlusPanel.SetActive(true);
            nGPBackground.SetActive(true);
            
            nGPButtonTL.LaunchSequence(0);
            closeNGPButton.SetActive(true);
        }

        public void OnCloseNGPButtonClicked()
        {
            nGPButtonTL.LaunchSequence(1);
            closeNGPButton.SetActive(false);
        }
    }
}
