/*
 * Sets up the pause menu's exit button and a shared confirm panel. Hiding the confirm panel
 * returns UI focus to the button stored in buttonToGoBack.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;
using TMPro;

public class PauseMenuBehaviour : MonoBehaviour
{
    [SerializeField]
    Button _btnExitGame;

    [Header("Confirm panel")]
    public GameObject confirmPanel;
    public Button confirmButton;
    public TextMeshProUGUI confirmText;
    public GameObject cancelButton;

    [HideInInspector]
    public GameObject buttonToGoBack;

    private void Awake()
    {
        if (_btnExitGame != null)
        {
            // Clearing the listeners first means a repeated Awake does not add a second Quit call.
            _btnExitGame.onClick.RemoveAllListeners();
            _btnExitGame.onClick.AddListener(Application.Quit);
        }
    }

    public void ShowHideConfirmPanel(bool hasToShow)
    {
        // Listeners are cleared on every show and hide, so a caller must add its confirm action
        // after showing the panel.
        confirmButton.onClick.RemoveAllListeners();
        confirmPanel.SetActive(hasToShow);
        if (!hasToShow)
        {
            MasterUI.Instance.SetNewUISelectedGO(buttonToGoBack);
        }
    }
}
