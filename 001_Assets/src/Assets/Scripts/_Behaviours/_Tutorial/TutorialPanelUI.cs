/*
 * Shows one tutorial objective in one of three panel layouts, picked by its panelPosition: right,
 * center or upper right. Init stores the manager and objective, writes the localized text, builds
 * the control hint rows and toggles the panels. The other methods read currentObjective, so Init
 * must run before the first Update. The center layout also pauses the game; pressing UI accept or
 * clicking unpauses it and reports one unit of progress. The active layout's control parent is
 * also where tutorial arrows start their slide.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPanelUI : MonoBehaviour
    {
        [SerializeField] private GameObject rightPanel;
        [SerializeField] private TextMeshProUGUI rightPanelTutorialDescription;
        [SerializeField] private Transform rightControlInfoLayputParent;

        [SerializeField, Space] private GameObject centralPanel;
        [SerializeField] private TextMeshProUGUI centralPanelTutorialDescription;
        [SerializeField] private Transform centralControlInfoLayputParent;

        [SerializeField, Space] private GameObject rightCornerPanel;
        [SerializeField] private TextMeshProUGUI rightCornerPanelTutorialDescription;
        [SerializeField] private Transform rightCornerControlInfoLayputParent;

        [SerializeField, Space] private GameObject pausePanel;

        private TutorialManager currentTutorialManager;
        private TutorialObjective currentObjective;
        /// <summary>
        /// Rows made by SetControlInfo, kept so that a later call can destroy them before it
        /// rebuilds.
        /// </summary>
        private List<GameObject> instantiatedControls = new List<GameObject>();

        public void Init(TutorialManager _currentTutorialManager, TutorialObjective _currentObjective)
        {
            currentTutorialManager = _currentTutorialManager;
            currentObjective = _currentObjective;
            // Moves the panel to the end of its parent's child list so it draws above its
            // siblings.
            transform.SetAsLastSibling();

            // Refresh and SetControlInfo both branch on currentObjective, so they must come after
            // the assignments above.
            Refresh();
            SetControlInfo();

            // At most one of the three layouts is shown, and the pause backdrop appears only with
            // the center layout.
            pausePanel.SetActive(_currentObjective.panelPosition == PanelPosition.center);
            centralPanel.SetActive(_currentObjective.panelPosition == PanelPosition.center);
            rightPanel.SetActive(_currentObjective.panelPosition == PanelPosition.right);
            rightCornerPanel.SetActive(_currentObjective.panelPosition == PanelPosition.rightUp);

            // If we want to pause, we set the the center panel as the working UI element
            if (_currentObjective.panelPosition == PanelPosition.center)
            {
                SoundManager.Instance.PlaySound("UI_PanelAppear_sound", false);

                // The game stays paused until OnButtonClicked or OnDestroy clears the flag.
                TemporalSingleton<MasterController>.Instance.IsGamePaused = true;
                // When the player is not using the mouse, the panel itself becomes the selected UI
                // object.
                if (!InputManager.instance.IsControllingWithMouse)
                {
                    MasterUI.Instance.SetNewUISelectedGO(this.gameObject);
                }
            }

            // Started after the panels are toggled and the rows are created, so the layouts
            // rebuild with the final content.
            StartCoroutine(UpdateHorizontalLayout());
        }

        private void OnDestroy()
        {
            // Clears the pause flag whatever the layout, so destroying any panel resumes the game.
            TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
        }

        private IEnumerator UpdateHorizontalLayout()
        {
            //Need to disable and enable to update the Layout Component
            centralPanelTutorialDescription.gameObject.SetActive(false);
            rightPanelTutorialDescription.gameObject.SetActive(false);
            rightCornerControlInfoLayputParent.gameObject.SetActive(false);
            
            // The description and row objects stay inactive until the end of this frame and then
            // turn back on, which makes their layout recalculate.
            yield return new WaitForEndOfFrame();
                
            centralPanelTutorialDescription.gameObject.SetActive(true);
            rightPanelTutorialDescription.gameObject.SetActive(true);
            rightCornerControlInfoLayputParent.gameObject.SetActive(true);
        }

        private void Update()
        {
            // Only the center layout listens for accept; the side layouts are never advanced from
            // here.
            if (currentObjective.panelPosition == PanelPosition.center &&
                InputManager.instance.GetUiAcceptPressed())
            {
                OnButtonClicked();
            }
        }

        private void SetControlInfo()
        {
            //Destroy TutorialControls
            if (instantiatedControls.Count > 0)
            {
                // Unity's Destroy takes effect after the current update, so the list is cleared at
                // once while the old rows leave the hierarchy a little later.
                for (int i = 0; i < instantiatedControls.Count; i++)
                {
                    Destroy(instantiatedControls[i]);
                }

                instantiatedControls.Clear();
            }

            //InstantiateTutorialControls
            if (currentObjective.TutorialControlItemEntities != null)
            {
                // One row is instantiated per entity under the active layout's parent, and a null
                // list leaves the panel without rows.
                for (int i = 0; i < currentObjective.TutorialControlItemEntities.Count; i++)
                {
                    Transform layoutTransform = GetCurrentControlsLayoutTransform();

                    GameObject tutorialControl = Instantiate(RepresentationPool.instance.Prefab_TutorialControlInfoItem,
                        layoutTransform);

                    var behaviour = tutorialControl.GetComponent<TutorialControlItemBehaviour>();
                    behaviour.Init(currentObjective.TutorialControlItemEntities[i]);
                    instantiatedControls.Add(tutorialControl);
                }
            }
        }

        public void Refresh()
        {
            // Writes only the visible panel's description; the other two keep whatever text they
            // already had.
            switch (currentObjective.panelPosition)
            {
                case PanelPosition.center:
                    centralPanelTutorialDescription.text = LocalizationManager.GetLocalizedValue(currentObjective.tutorialObjectiveDescription, centralPanelTutorialDescription);
                    break;
                case PanelPosition.right:
                    rightPanelTutorialDescription.text = LocalizationManager.GetLocalizedValue(currentObjective.tutorialObjectiveDescription, rightPanelTutorialDescription);
                    break;
                case PanelPosition.rightUp:
                    rightCornerPanelTutorialDescription.text = LocalizationManager.GetLocalizedValue(currentObjective.tutorialObjectiveDescription, rightCornerPanelTutorialDescription);
                    break;
            }
        }

        public void OnButtonClicked()
        {
            // Clicks on the side layouts do nothing here.
            if (currentObjective.panelPosition == PanelPosition.center)
            {
                SoundManager.Instance.PlaySound("UI_PanelDisappear_sound", false);
                TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
                pausePanel.SetActive(false);
                // Reports one unit of progress on this objective to the manager.
                currentTutorialManager.ProgressInActiveTutorialObjective(currentObjective.ID, 1);
            }
        }

        /// <summary>
        /// Returns the control row parent of the active layout, or null when panelPosition matches
        /// none of the three. TutorialArrowBehaviour.InitUI uses it as the arrow's start point.
        /// </summary>
        public Transform GetCurrentControlsLayoutTransform()
        {
            switch (currentObjective.panelPosition)
            {
                case PanelPosition.center:
                    return centralControlInfoLayputParent;

                case PanelPosition.right:
                    return rightControlInfoLayputParent;
                
                case PanelPosition.rightUp:
                    return rightCornerControlInfoLayputParent;
                
                default:
                    return null;
            }
        }
    }
}
