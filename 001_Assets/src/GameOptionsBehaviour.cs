/*
 * Drives an options menu whose controls write straight into IgnitedSteelOptions, so each change
 * takes effect before the player confirms. Init takes a snapshot of the raw options, fills the
 * resolution and language dropdowns, and syncs every control without firing its callback. It then
 * subscribes to controller changes to move UI focus. The accept path saves and closes. The back
 * path needs a second confirmation; it then restores the snapshot, reapplies language, volume and
 * window mode, and saves. Both exits unsubscribe from OnControllerChanged before destroying this
 * object, and Update routes UI accept/back input into sub-menu exit or that back confirmation.
 */
using System.Collections;
using System.Collections.Generic;
using Backend;
using BraraVio.Unity.Runtime.Localization;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

using BraraVio.Unity.Runtime.Common;


public class GameOptionsBehaviour : MonoBehaviour
{
    [Header("GENERAL SETTINGS")]
    [SerializeField] private TMP_Dropdown languagesDropdown;
    [SerializeField] private GameObject languageMenuButton;
    [SerializeField] private Toggle toggleEndTurnConfirmation;
    [SerializeField] private Toggle toggleVibrationOnController;

    [Header("GRAPHIC SETTINGS")]
    [SerializeField] private TMP_Dropdown resolutionDropdown;
    [SerializeField] private Slider screenshakeAmmountSlider;
    [SerializeField] private TextMeshProUGUI screenshakeValueText;
    [SerializeField] private Toggle toggleFullScreen;
    [SerializeField] private Toggle toggleMoveCameraWithMouse;

    [Header("AUDIO SETTINGS")]
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider sFXSlider;
    [SerializeField] private TextMeshProUGUI musicValueText;
    [SerializeField] TextMeshProUGUI sfxValueText;
    [SerializeField] private Toggle toggleMuteAudio;

    [Header("ENEMY TURN SETTINGS")]
    [SerializeField] private List<Button> speedButtonsList;
    [SerializeField] private Sprite speedSprite;
    [SerializeField] private Sprite speedSpriteSelected;

    [Header("Menu flow buttons")]
    [SerializeField] private GameObject confirmBackWithoutSavingChangesPanel;
    [SerializeField] private GameObject confirmResetValuesPanel;
    [SerializeField] private GameObject cancelBackButton;
    [SerializeField] private GameObject cancelResetValuesButton;
    [SerializeField] private GameObject backButton;
    [SerializeField] private GameObject resetValuesButton;

    private GameObject currentMenu;
    private GameObject pauseMenu;
    private bool isOnMainMenu;
    /// <summary>
    /// Set by SetLanguage and read only by OnAceptButton, which rebuilds the main menu when it is
    /// true.
    /// </summary>
    private bool isLanguageChanged;
    private MainMenuBehaviour myMainMenu;
    /// <summary>
    /// Kept in the same order as the resolution dropdown's options, so a dropdown index is also an
    /// index into this array.
    /// </summary>
    private Vector2Int[] _availableScreenResolutions;

    /// <summary>
    /// Options as they were when Init ran; OnBackButtonConfirm writes them back to undo every live
    /// edit.
    /// </summary>
    private OptionsStruct _optionsOnOpeningMenu;

    /// <summary>
    /// UI element to reselect when leaving a sub-menu; it is only recorded while a controller, not
    /// the mouse, is in use.
    /// </summary>
    private GameObject goToExit;
    /// <summary>
    /// Becomes true 0.1 s after a controller enters a sub-menu and false again in ExitSubMenu;
    /// Update uses it to decide what accept and back do.
    /// </summary>
    private bool isInSubMenu;

    public void Init(GameObject _myCurrentMenu,GameObject _pauseMenu, bool _isOnMainMenu)
    {
        // The snapshot is taken before any control can edit options, so a later revert returns
        // exactly to this state.
        _optionsOnOpeningMenu = IgnitedSteelOptions.GetRaw();

        pauseMenu = _pauseMenu;
        currentMenu = _myCurrentMenu;
        isOnMainMenu = _isOnMainMenu;

        if (!isOnMainMenu)
        {
            //If we are not on the main menu we remove the option to change language
            languageMenuButton.SetActive(false);
        }
        else
        {
            // myMainMenu is only assigned here, on the main menu, and OnAceptButton and
            // OnBackButtonConfirm only use it when isOnMainMenu is true.
            myMainMenu = currentMenu.GetComponent<MainMenuBehaviour>();
        }

        // Both dropdowns must have their options before RefreshUiElements selects an index in
        // them.
        InitResolutionDropdown();
        InitLanguageDropdown();

        RefreshUiElements();

        UpdateUIWithInputInOptionsMenu();
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInOptionsMenu;
    }


    /// <summary>
    /// Uses the WithoutNotify setters so that syncing the controls does not run their change
    /// callbacks, which would write the same values back into the options.
    /// </summary>
    private void RefreshUiElements()
    {
        //General settings
        toggleEndTurnConfirmation.SetIsOnWithoutNotify(!IgnitedSteelOptions.HasAdvicesActivated());
        toggleFullScreen.SetIsOnWithoutNotify(IgnitedSteelOptions.GetFullscreen());
        toggleVibrationOnController.SetIsOnWithoutNotify(IgnitedSteelOptions.HasControllerVibration());
        toggleMoveCameraWithMouse.SetIsOnWithoutNotify(IgnitedSteelOptions.HasMoveCameraWithMouseOn());

        //Turn Speed settings
        ResetEnemySpeedButtonsFeedback();

        // Turn speeds 1, 2 and 4 map to buttons 0, 1 and 2. Because all buttons were just reset,
        // any other stored speed leaves none highlighted.
        if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 1)
        {
            speedButtonsList[0].image.sprite = speedSpriteSelected;
        }
        else if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 2)
        {
            speedButtonsList[1].image.sprite = speedSpriteSelected;
        }
        else if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 4)
        {
            speedButtonsList[2].image.sprite = speedSpriteSelected;
        }

        //Audio settings
        toggleMuteAudio.SetIsOnWithoutNotify(IgnitedSteelOptions.IsMute());
        musicSlider.SetValueWithoutNotify(IgnitedSteelOptions.GetRawVolumeMusic());
        // Slider values are shown as percentages with no decimals, e.g. 0.754 becomes "75".
        musicValueText.text = (musicSlider.value * 100f).ToString("F0");
        sFXSlider.SetValueWithoutNotify(IgnitedSteelOptions.GetRawVolumeSfx());
        sfxValueText.text = (sFXSlider.value * 100f).ToString("F0");
        screenshakeAmmountSlider.SetValueWithoutNotify(IgnitedSteelOptions.GetScreenShake());
        screenshakeValueText.text = (screenshakeAmmountSlider.value * 100f).ToString("F0");

        //Graphic settings
        resolutionDropdown.SetValueWithoutNotify(GetCurrentResolutionIndex());
        resolutionDropdown.RefreshShownValue();

        //Language settings
        languagesDropdown.SetValueWithoutNotify(GetCurrentLanguageIndex());
        languagesDropdown.RefreshShownValue();
    }

    /// <summary>
    /// Accept only does something while in a sub-menu. Back leaves the sub-menu if one is open;
    /// otherwise it asks to leave the options without saving.
    /// </summary>
    private void Update()
    {
        if (InputManager.instance.GetUiAcceptPressed() && isInSubMenu)
        {
            ExitSubMenu();
        }

        if (InputManager.instance.GetUiBackPressed())
        {
            if (isInSubMenu)
            {
                ExitSubMenu();
            }
            else
            {
                OnBackButton();
            }
        }
    }

    #region General settings

    public void SetEndTurnConfirmation()
    {
        // Same inversion as in RefreshUiElements: ticking the toggle turns advices off.
        IgnitedSteelOptions.SetAdvicesActivated(!toggleEndTurnConfirmation.isOn);
    }

    #endregion

    #region Graphics settings
    //Resolution dropdown
   
    public void SetResolution()
    {
        // Only stores the resolution; it is applied on screen by RefreshWindowMode when the menu
        // is accepted or reverted.
        IgnitedSteelOptions.SetResolution(_availableScreenResolutions[resolutionDropdown.value]);
    }

    private void InitResolutionDropdown()
    {
        _availableScreenResolutions = SingletonBehaviour<RenderingController>.Get().GetAvailableResolutions();
        List<string> texts = new List<string>();

        for (int i = 0; i < _availableScreenResolutions.Length; i++)
        {
            Vector2Int current = _availableScreenResolutions[i];
            // For example, (1920, 1080) becomes the option "1920 x 1080".
            texts.Add($"{current.x} x {current.y}");
        }

        resolutionDropdown.ClearOptions();
        resolutionDropdown.AddOptions(texts);
    }

    private int GetCurrentResolutionIndex()
    {
        // Fetches the list again and returns the index of the exact width and height match. If the
        // current resolution is not in the list, it falls back to index 0.
        _availableScreenResolutions = SingletonBehaviour<RenderingController>.Get().GetAvailableResolutions();
        Vector2Int currentResolution = SingletonBehaviour<RenderingController>.Get().GetCurrentResolution();

        for (int i = 0; i < _availableScreenResolutions.Length; i++)
        {
            Vector2Int current = _availableScreenResolutions[i];
            if (current.x == currentResolution.x && current.y == currentResolution.y)
            {
                return i;
            }
        }
        return 0;
    }

    public void SetFullScreen()
    {
        IgnitedSteelOptions.SetFullscreen(toggleFullScreen.isOn);
    }

    public void SetVibrationOnController()
    {
        IgnitedSteelOptions.SetControllerVibration(toggleVibrationOnController.isOn);
    }

    public void SetMoveCameraWithMouse()
    {
        IgnitedSteelOptions.SetMoveCameraWithMouse(toggleMoveCameraWithMouse.isOn);
    }

    #endregion

    //Language dropdown
    #region Language settings

    public void SetLanguage()
    {
        int dropDownValue = languagesDropdown.value;


        // The dropdown index maps straight into SUPPORTED_LANGUAGES because InitLanguageDropdown
        // built the options in that same order.
        LanguageIso lang = LocalizationManager.SUPPORTED_LANGUAGES[dropDownValue];
        // Compared against the currently stored language, not the opening snapshot.
        isLanguageChanged = lang != IgnitedSteelOptions.GetLanguage();

        languagesDropdown.RefreshShownValue();

        if (isLanguageChanged)
        {
            IgnitedSteelOptions.SetLanguage(lang);
        }

        // Every TextLocalizerUI in the scene is refreshed, whether or not the language changed.
        TextLocalizerUI[] textLocalizerUIObjects = FindObjectsOfType<TextLocalizerUI>();
        foreach (var temp in textLocalizerUIObjects)
        {
            temp.RefreshText();
        }
    }

    private void InitLanguageDropdown()
    {
        List<string> languageNames = new List<string>();
        foreach (LanguageIso language in LocalizationManager.SUPPORTED_LANGUAGES)
        {
            string currentLang = Language.GetLanguageName(language);
            languageNames.Add(currentLang);
        }

        languagesDropdown.ClearOptions();
        languagesDropdown.AddOptions(languageNames);
    }

    private int GetCurrentLanguageIndex()
    {
        LanguageIso languageIso = IgnitedSteelOptions.GetLanguage();
        for (int i = 0; i < LocalizationManager.SUPPORTED_LANGUAGES.Length; i++)
        {
            if (languageIso == LocalizationManager.SUPPORTED_LANGUAGES[i])
            {
                return i;
            }
        }
        // Falls back to the first supported language when the stored one is not in the list.
        return 0;
    }

    #endregion

    #region Enemy Turn Settings
    /// <summary>
    /// Stores the button's value, then highlights from the value read back, using the same 1/2/4 to
    /// button 0/1/2 mapping as RefreshUiElements.
    /// </summary>
    public void SetCurrentEnemySpeed(int speedButtonInt)
    {
        IgnitedSteelOptions.SetCurrentEnemyTurnSpeed(speedButtonInt);
        ResetEnemySpeedButtonsFeedback();

        if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 1)
        {
            speedButtonsList[0].image.sprite = speedSpriteSelected;
        }
        else if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 2)
        {
            speedButtonsList[1].image.sprite = speedSpriteSelected;
        }
        else if (IgnitedSteelOptions.GetCurrentEnemyTurnSpeed() == 4)
        {
            speedButtonsList[2].image.sprite = speedSpriteSelected;
        }
    }

    /// <summary>
    /// Puts the unselected sprite on every speed button; callers then highlight at most one.
    /// </summary>
    public void ResetEnemySpeedButtonsFeedback()
    {
        for (int i = 0; i < speedButtonsList.Count; i++)
        {
            speedButtonsList[i].image.sprite = speedSprite;
        }
    }
    #endregion

    #region Audio settings
    public void SetMute()
    {
        IgnitedSteelOptions.SetMute(toggleMuteAudio.isOn);
        // The mute flag is stored first so that CheckMuteAudio can apply it.
        SoundManager.Instance.CheckMuteAudio();
    }

    public void OnMusicValueChanged()
    {
        IgnitedSteelOptions.SetRawVolumeMusic(musicSlider.value);
        musicValueText.text = (musicSlider.value * 100f).ToString("F0");
        // Volume is stored before SoundManager is told to reapply it, so a slider drag is heard at
        // once.
        SoundManager.Instance.SetVolume();
    }

    public void OnSfxValueChanged()
    {
        IgnitedSteelOptions.SetRawVolumeSfx(sFXSlider.value);
        sfxValueText.text = (sFXSlider.value * 100f).ToString("F0");
        SoundManager.Instance.SetVolume();
    }

    public void OnScreenshakeValueChanged()
    {
        // Screen shake is only stored and displayed; no other system is notified here.
        IgnitedSteelOptions.SetScreenShake(screenshakeAmmountSlider.value);
        screenshakeValueText.text = (screenshakeAmmountSlider.value * 100f).ToString("F0");
    }

    #endregion

    /// <summary>
    /// Restores default options without saving. Strings for the default language are loaded before
    /// the localizers refresh, so they show the new language. RefreshUiElements then syncs the
    /// controls without notify, so the defaults are not written a second time.
    /// </summary>
    public void OnResetValues()
    {
        IgnitedSteelOptions.Reset();
        LocalizationManager.LoadStrings(IgnitedSteelOptions.GetLanguage());//to initiate the correct language
        RefreshUiElements();

        TextLocalizerUI[] textLocalizerUIObjects = FindObjectsOfType<TextLocalizerUI>();
        foreach (var temp in textLocalizerUIObjects){
            temp.RefreshText();
        }

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(resetValuesButton);
        }
    }

  
    /// <summary>
    /// Saves whatever is live now and unsubscribes from controller changes, then returns focus to
    /// whichever menu opened the options.
    /// </summary>
    public void OnAceptButton()
    {
        //We call refresh windows mode to ensure that the current resolution and windows style is correct
        SingletonBehaviour<RenderingController>.Get().RefreshWindowMode();

        IgnitedSteelOptions.Save();
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInOptionsMenu;

        if (isOnMainMenu)
        {
            // Makes the settings button the main menu's first selection, so focus comes back to
            // the button that opened this menu.
            myMainMenu.firstMenuButton = myMainMenu.settingsButton.gameObject;
            myMainMenu.UpdateUIWithInputInMainMenu();

            // A language change rebuilds the main menu: the old one is destroyed and a new one is
            // instantiated, and LoadMainMenu also clears the paused flag.
            if (isLanguageChanged)
            {
                Destroy(currentMenu);
                LoadMainMenu();
            }

        }
        else if (pauseMenu!=null)
        {
            pauseMenu.SetActive(true);
            // The test on buttonToGoBack uses Unity's object truthiness, so no selection is made
            // when that button is unset or destroyed.
            if (!InputManager.instance.IsControllingWithMouse&&pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack)
            {
                MasterUI.Instance.SetNewUISelectedGO(pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack);
            }
        }

        // This object removes itself after every accept, whichever menu opened it.
        Destroy(gameObject);
    }

   

    /// <summary>
    /// Only shows the confirmation panel; nothing is reverted until OnBackButtonConfirm runs.
    /// </summary>
    public void OnBackButton()
    {
        confirmBackWithoutSavingChangesPanel.SetActive(true);

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(cancelBackButton);
        }
    }

    public void OnResetValuesButton()
    {
        confirmResetValuesPanel.SetActive(true);

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(cancelResetValuesButton);
        }
    }

    /// <summary>
    /// Hides the panel and, for controller users, puts focus back on the back button that opened
    /// it.
    /// </summary>
    public void OnBackButtonCancel()
    {
        confirmBackWithoutSavingChangesPanel.SetActive(false);

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(backButton);
        }
    }

    /// <summary>
    /// Same as OnBackButtonCancel, but for the reset confirmation and its button.
    /// </summary>
    public void OnResetValuesCancel()
    {
        confirmResetValuesPanel.SetActive(false);

        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(resetValuesButton);
        }
    }

    public void OnBackButtonConfirm()
    {
        //we reverted all the changes we might did
        IgnitedSteelOptions.SetRaw(_optionsOnOpeningMenu);
        // The snapshot's language strings must be loaded before the localizers refresh, or they
        // would keep the language picked in this menu.
        LocalizationManager.LoadStrings(IgnitedSteelOptions.GetLanguage());//to initiate the correct language
        TextLocalizerUI[] textLocalizerUIObjects = FindObjectsOfType<TextLocalizerUI>();
        foreach (var temp in textLocalizerUIObjects){
            temp.RefreshText();
        }

        // The order is: restore options, reapply language, volume, window mode and outline render
        // texture, then save, so that memory, the screen and disk all hold the snapshot again.
        SoundManager.Instance.SetVolume();

        SingletonBehaviour<RenderingController>.Get().RefreshWindowMode();
        TemporalSingleton<MasterController>.Instance.SetCurrentOutlineCameraRenderTexture();

        IgnitedSteelOptions.Save();
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInOptionsMenu;

        if (pauseMenu!=null)
        {
            pauseMenu.SetActive(true);
            if (!InputManager.instance.IsControllingWithMouse&&pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack)
            {
                MasterUI.Instance.SetNewUISelectedGO(pauseMenu.GetComponent<PauseMenuBehaviour>().buttonToGoBack);
            }
        }

        if (isOnMainMenu)
        {
            myMainMenu.firstMenuButton = myMainMenu.settingsButton.gameObject;
            myMainMenu.UpdateUIWithInputInMainMenu();
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Called from OnAceptButton after a language change; it also clears the paused flag.
    /// </summary>
    public void LoadMainMenu()
    {
        MasterUI.Instance.InstantiateMainMenu();
        TemporalSingleton<MasterController>.Instance.IsGamePaused = false;
        
    }

    /// <summary>
    /// Controller users get focus on the language dropdown when the language button is active,
    /// which only happens on the main menu, and on the end-turn toggle otherwise. Mouse users get
    /// no selection.
    /// </summary>
    void UpdateUIWithInputInOptionsMenu()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            if (languageMenuButton.activeSelf)
            {
                MasterUI.Instance.SetNewUISelectedGO(languagesDropdown.gameObject);
            }
            else
            {
                MasterUI.Instance.SetNewUISelectedGO(toggleEndTurnConfirmation.gameObject);
            }
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }

    /// <summary>
    /// The control mapper is opened, this object is stored in its optionsMenuGo, and then this
    /// object is hidden.
    /// </summary>
    public void OpenRemapCanvas()
    {
        TemporalSingleton<MasterController>.Instance.currentControlMapper.Open();
        TemporalSingleton<MasterController>.Instance.currentControlMapper.optionsMenuGo = gameObject;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Does nothing for mouse users, so isInSubMenu stays false for them.
    /// </summary>
    public void EnterSubMenu(GameObject goToEnter)
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            //By having this small delay between entering the submenu and being able to return to exit the options menu is easier
            StartCoroutine(WaitToChangeBool());
            MasterUI.Instance.SetNewUISelectedGO(goToEnter);
        }
    }

    IEnumerator WaitToChangeBool()
    {
        yield return new WaitForSeconds(0.1f);
        isInSubMenu = true;
    }

    /// <summary>
    /// Called to record where focus should return on ExitSubMenu; mouse users leave goToExit
    /// unchanged.
    /// </summary>
    public void ChangeGoToExitGO(GameObject _goToExit)
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            goToExit = _goToExit;
        }
    }

    /// <summary>
    /// Puts focus back on goToExit and clears it. With the mouse it does nothing, so isInSubMenu
    /// keeps its value.
    /// </summary>
    public void ExitSubMenu()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            isInSubMenu = false;
            MasterUI.Instance.SetNewUISelectedGO(goToExit);

            goToExit = null;
        }
    }

}
