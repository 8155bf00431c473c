/*
 * Extends the loading screen so that, once loading finishes, it waits for any key before going on.
 * OnFinishLoading hides the loading animation, shows a localized prompt and starts a coroutine
 * that sets isLoaded one frame later and makes the prompt blink. Update then watches for a key.
 * Engage asks the user service to engage: on success it loads the general save data, whose
 * callback initializes MasterUI and destroys the screen; on failure it clears the flag so a later
 * key press tries again.
 */
using Backend;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Saves;
using BraraVio.Unity.Runtime.Users;
using System.Collections;
using TMPro;
using UnityEngine;

public class InitialLoadingScreen : LoadingScreen
{
    [SerializeField] TextMeshProUGUI pressButtonText;
    [SerializeField] GameObject loadingAnimationGameObject;
    [SerializeField] GameObject loadingBack;
    /// <summary>
    /// Set before the engage request and cleared only when it fails. It stops repeat requests and
    /// switches the blink coroutine to keeping the prompt hidden.
    /// </summary>
    bool _hasRequestedEngage;

    void Update()
    {
        if (!isLoaded)
        {
            return;
        }

        if (!_hasRequestedEngage)
        {
            if (InputManager.instance.AnyKey())
            {
                SoundManager.Instance.PlaySound("UI_Deploy_sound",false);

                Engage();
            }
        }
    }

    private void Engage()
    {
        if (_hasRequestedEngage)
        {
            return;
        }

        _hasRequestedEngage = true;
        SellarioUsers.Engage((result, user) =>
        {
            SellarioLogger.LogError($"Engagement complete with result: {result}");

            if (result == SellarioUsers.EngageResult.Success)
            {
                IgnitedSteelSaves.LoadGeneralData(OnGeneralDataLoaded);
            }
            else
            {
                _hasRequestedEngage = false;
            }
        });
    }

    private void OnGeneralDataLoaded(SellarioSaves.LoadResult result)
    {
        SellarioLogger.LogWarning($"Main data loaded with result {result}");

        SellarioLogger.LogInfo("Engagement complete");
        // Runs whatever the load result is, so the game goes on even after a failed load.
        FindObjectOfType<MasterUI>().Init();
        DestroyLoadingScreen();
    }

    public override void OnFinishLoading()
    {

        loadingAnimationGameObject.SetActive(false);
        StartCoroutine(pressButtonTextAnimation());
        pressButtonText.SetText(LocalizationManager.GetLocalizedValue("press_any_to_start", pressButtonText));
    }

    private IEnumerator pressButtonTextAnimation()
    {
        // The override does not call the base version, so isLoaded becomes true here, one frame
        // after OnFinishLoading, and Update starts reading keys only then.
        yield return null;
        isLoaded = true;
        while (pressButtonText != null)
        {
            if (_hasRequestedEngage)
            {
                if (pressButtonText.gameObject.activeSelf)
                {
                    pressButtonText.gameObject.SetActive(false);
                }

                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                // Toggles the prompt and keeps loadingBack in step with it, so both blink together
                // every 0.75 seconds until a key is pressed.
                pressButtonText.gameObject.SetActive(!pressButtonText.gameObject.activeSelf);
                loadingBack.SetActive(pressButtonText.gameObject.activeSelf);
                yield return new WaitForSeconds(0.75f);
            }
        }
    }
}
