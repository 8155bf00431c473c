using System.Collections;
using UI.Credits;
using UnityEngine;

/// <summary>
/// Plays the credits panels one after another, then goes back to the main menu (or, after the final win, to the hangar).
/// </summary>
public class CreditsUi : MonoBehaviour
{
    [SerializeField] private CreditsPanelBehaviour[] panels;

    private bool isMainMenuCredits;

    public void Init(bool _isMainMenuCredits)
    {
        isMainMenuCredits = _isMainMenuCredits;
        StartCoroutine(PlayCredits());
    }

    private void Update()
    {
        // Back skips the remaining panels through the same exit used at the natural end.
        if (InputManager.instance.GetUiBackPressed())
        {
            CloseCredits();
        }
    }

    private IEnumerator PlayCredits()
    {
        for (int i = 0; i < panels.Length; i++)
        {
            yield return StartCoroutine(panels[i].DoPanel());
        }

        CloseCredits();
    }

    private void CloseCredits()
    {
        // Stopping the coroutines and disabling Update first stops the panel loop or another back
        // press from calling CloseCredits again before the deferred Destroy runs at frame end.
        StopAllCoroutines();
        enabled = false;

        if (isMainMenuCredits)
        {
            MasterUI.Instance.InstantiateMainMenu();
        }
        else
        {
            MasterUI.Instance.InstantiateEquipmentMenu();
        }

        Destroy(gameObject);
    }
}
