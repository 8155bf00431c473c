/*
 * Runs startup and holds global game state. It shows a loading screen, then over several frames
 * builds three number tables from CSV assets and creates the sound, representation pool, input,
 * tooltip and achievement systems, setting IsDone at the end. Its pause flag freezes time, blocks
 * input selection and notifies listeners. It saves or erases run data through the session entity
 * it owns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Rewired.UI.ControlMapper;
using UnityEngine;
using Backend;
using BraraVio.Unity.Runtime.Common;
using Obraren.UserInterface.Menus.Tooltips;

public class MasterController : TemporalSingleton<MasterController>, ILoadble
{
    public delegate void PauseDelegate();

    [SerializeField] private GameObject prefab_RepresentationPool;
    public MasterControllerEntity MyMasterControllerEntity;
    [SerializeField] private GameObject cheatCanvas;
    private bool isDone;
    [SerializeField] private GameObject loadingScreen;
    public ControlMapper currentControlMapper;
    [HideInInspector]
    [NonSerialized]
    public TooltipManager tooltipManager;
    [SerializeField] private TextAsset mapSettingsActsCSV;
    [SerializeField] private TextAsset corePilotMechsCSV;
    [SerializeField] private TextAsset enemiesWeaponsSACSV;
    public Dictionary<string, List<float>> mapSettingsActsDictionary;
    public Dictionary<string, List<float>> corePilotMechsDictionary;
    public Dictionary<string, List<float>> enemiesWeaponsSADictionary;
    
    [HideInInspector]
    [NonSerialized]
    public Tutorial.TutorialManager tutorialManager; 

    private AchievementDisplay _achievementDisplay;
    
    public bool IsDone => isDone;
    public AchievementDisplay achievementDisplay => _achievementDisplay;
    private bool isGamePaused;
    public bool IsGamePaused
    {
        get
        {
            return isGamePaused;
        }
        set
        {
            isGamePaused = value;
            // Copying the pause flag into IsMouseOnUI blocks InputManager's selection queries
            // while paused and clears that block on resume; InputManager.instance must exist, so
            // the setter must not run before LoadOnAwake has created it.
            InputManager.instance.IsMouseOnUI = isGamePaused;
            // Resuming always sets time scale 1, dropping any speed set earlier with SetTimeScale.
            Time.timeScale = isGamePaused ? 0 : 1;
            OnGamePauseUpdated?.Invoke();
        }
    }

    public void SetTimeScale(int value)
    {
        // Ignored while paused so the pause's time scale of 0 is kept; example: SetTimeScale(2)
        // while paused does nothing, and unpausing later gives 1.
        if (!IsGamePaused) Time.timeScale = value;
    }
    
    public PauseDelegate OnGamePauseUpdated;

    public override void Awake()
    {
        base.Awake();

        // The loading screen gets this controller as its loadable element and no fade in; IsDone
        // stays false until LoadOnAwake finishes, and a MasterUI must be in the scene.
        Instantiate(loadingScreen, FindObjectOfType<MasterUI>().transform).GetComponent<LoadingScreen>().Init(this, false);
        
        // An entity already assigned is kept; a new one is created only when none is set.
        if (MyMasterControllerEntity == null) MyMasterControllerEntity = new MasterControllerEntity();

        StartCoroutine(LoadOnAwake());
    }

    /// <summary>
    /// Steps are spread over frames and short waits, and their order matters: the representation
    /// pool prefab is instantiated before the next line reads prefabs from
    /// RepresentationPool.instance, and isDone is set last.
    /// </summary>
    private IEnumerator LoadOnAwake()
    {
        yield return new WaitForSeconds(.3f);
        //mapSettingsActs
        mapSettingsActsDictionary = new Dictionary<string, List<float>>();
        corePilotMechsDictionary = new Dictionary<string, List<float>>();
        enemiesWeaponsSADictionary = new Dictionary<string, List<float>>();
        SetCsvDictionaries(mapSettingsActsCSV, ref mapSettingsActsDictionary);
        SetCsvDictionaries(corePilotMechsCSV, ref corePilotMechsDictionary);
        SetCsvDictionaries(enemiesWeaponsSACSV, ref enemiesWeaponsSADictionary);
        yield return new WaitForEndOfFrame();
        FindObjectOfType<SoundManager>().Init();
        yield return new WaitForEndOfFrame();
        Instantiate(prefab_RepresentationPool, transform.position, transform.rotation, transform);
        Instantiate(RepresentationPool.instance.prefab_InputManager, transform.position, transform.rotation, transform).GetComponent<InputManager>().Init();
        yield return new WaitForSeconds(.2f);
        tooltipManager = GetComponent<TooltipManager>();
        yield return new WaitForEndOfFrame();
        _achievementDisplay = Instantiate(RepresentationPool.instance.prefab_AchievementDisplay, transform).GetComponent<AchievementDisplay>();
        SetCurrentOutlineCameraRenderTexture();
        yield return new WaitForSeconds(.2f);
        isDone = true;
    }

    private void SetCsvDictionaries(TextAsset _csv, ref Dictionary<string, List<float>> _dictionary)
    {
        // Lines are split at CRLF and cells at semicolons; the first cell is the key and each
        // later cell becomes one float in column order. Dictionary.Add throws on a repeated key,
        // so every row key, blank lines included, must be unique.
        string[] mydata = Regex.Split(_csv.text, "\r\n");
        for (int i = 0; i < mydata.Length; i++)
        {
            string[] rowDatas = Regex.Split(mydata[i], ";");
            List<float> listOfRowDatas = new List<float>();
            for (int j = 1; j < rowDatas.Length; j++)
            {
                var rowNum = 0f;

                // The culture-dependent TryParse only decides whether a cell is numeric and its
                // value is discarded; example: "2,5" passes, the comma becomes the invariant ".",
                // and "2.5" is parsed as decimal 2.5 then cast to 2.5f. A cell that fails stays 0.
                if (float.TryParse(rowDatas[j], out var value))
                { 
                    rowNum = (float) decimal.Parse(rowDatas[j].Replace(",",CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
                        ,NumberStyles.AllowLeadingSign|NumberStyles.AllowDecimalPoint|NumberStyles.AllowThousands|NumberStyles.AllowTrailingSign|NumberStyles.AllowParentheses
                        ,CultureInfo.InvariantCulture); 
                }
                listOfRowDatas.Add(rowNum);
            }
            
            _dictionary.Add(rowDatas[0], listOfRowDatas);
      
        }
        
    }

    public void SetCurrentOutlineCameraRenderTexture()
    {
        // Does nothing until currentOutlineCamera is assigned.
        if (currentOutlineCamera != null) currentOutlineCamera.targetTexture = RenderingController.Get().GetMechaBakeRenderTexture();
    }
    
    

    #region Save

    public void SaveGame()
    {
        MasterUI.Instance.InstantiateMessageSavingGame();
        
        // Run data is written only while a run exists; general data is written on every call.
        if (MyMasterControllerEntity.currentRunManagerEntity != null)
        {
            IgnitedSteelSaves.SaveRunData(MyMasterControllerEntity.currentRunManagerEntity.Serialize());
        }
        IgnitedSteelSaves.SaveGeneralData();
    }
    
    public void EraseSaveRun()
    {
        // Clears the in-memory run, the stored run and the reward-menu flag together.
        MyMasterControllerEntity.isOnUIRewardMenu = false;
        MyMasterControllerEntity.currentRunManagerEntity = null;
        IgnitedSteelSaves.EraseRunData();
    }

    #endregion

    #region Cheats

    public UnityEngine.Camera currentOutlineCamera;

    #endregion
}
