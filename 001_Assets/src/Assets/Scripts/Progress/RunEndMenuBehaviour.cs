/*
 * Drives the end-of-run screen. Init reads the finished run from the master controller's run
 * entity and fills the title, time, location, counters, pilot panels and defeated-enemy panels. It
 * then tries achievements, records lifetime stats outside tutorial runs, saves stats and general
 * data, and erases the run save. The continue button calls OnLoadHUBButton. If the run unlocked
 * anything, the first press opens the unlocked-elements list; a later press leaves for the credits
 * or the equipment menu and destroys the screen. While the screen is up, controller changes move
 * UI selection onto or off the continue button.
 */
using DeckRX.ZaltaVio;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RunEndMenuBehaviour : MonoBehaviour
{
    

    [SerializeField]
    TextMeshProUGUI statusText;
    [SerializeField]
    TextMeshProUGUI loseConditionSubtitleText;
    [SerializeField]
    TextMeshProUGUI timeInRunText;
    [SerializeField]
    TextMeshProUGUI totalPlayerTurnsText;
    [SerializeField]
    TextMeshProUGUI planetWherePlayerDiedText;

    [SerializeField]
    GameObject pilotsContainer;
    [SerializeField]
    GameObject pilotsPrefab;


    [SerializeField]
    GameObject unlockedElementsPanel;
    [SerializeField]
    GameObject unlockedElementPrefab;

    [SerializeField]
    GameObject verticalLayoutUnlockedElements;

    /// <summary>
    /// Run length in whole seconds, copied from the run statistics in Init and formatted by
    /// GetTimeInRunText.
    /// </summary>
    int timeInRun = 0;
    /// <summary>
    /// Name of the node the run ended on, taken whether the run was won or lost.
    /// </summary>
    string planetWherePlayerDied;
    /// <summary>
    /// Run currency held when the screen opened; SetStats stores it into the run statistics.
    /// </summary>
    int runCurrencyAtEnd = 0;



    [SerializeField]
    TextMeshProUGUI combatsDoneText, eventsDoneText, storesDoneText,
        contractsDoneText, buildingsDestroyedText;

    /// <summary>
    /// Pre-placed enemy slots, filled in order by non-boss kills. Their count caps how many enemy
    /// kinds can be shown.
    /// </summary>
    [SerializeField]
    List<GameObject> enemies = new List<GameObject>();
    /// <summary>
    /// Boss slots by index: 0 for rbt_Boss1, 1 for either rbt_Boss2 variant, 2 for rbt_Boss3.
    /// </summary>
    [SerializeField]
    List<GameObject> bosses = new List<GameObject>();

    RunManagerEntity currentRunManagerEntity;
    PlayerRunStatistics runStats;

    /// <summary>
    /// Shared sequencer that receives a Fade tween for each pilot container and for each enemy slot
    /// shown in Init.
    /// </summary>
    [SerializeField]
    TweenSequencer tweens;

    bool playerHasWon;

    /// <summary>
    /// Read from the tutorial manager; if that manager is missing, the run counts as not a tutorial
    /// run. Tutorial runs skip lifetime stats and the credits.
    /// </summary>
    bool isTutorialRun;

    /// <summary>
    /// rect, content and scrollBar are handed to every unlocked-element row, so each row's
    /// ScrollRect drives the same list.
    /// </summary>
    [SerializeField]
    RectTransform rect;


    [SerializeField]
    RectTransform content;

    [SerializeField]
    Scrollbar scrollBar;

    /// <summary>
    /// Becomes the UI selection when input is not the mouse.
    /// </summary>
    [SerializeField]
    GameObject continueButton;
    /// <summary>
    /// _loseCondition is a localization key. When it is null, the subtitle is hidden.
    /// </summary>
    public void Init(bool _playerhasWon, string _loseCondition = null)
    {
        currentRunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        SoundManager.Instance.RemoveLowPassFilter();
        playerHasWon = _playerhasWon;

        isTutorialRun = TemporalSingleton<MasterController>.Instance.tutorialManager?.MyEntity.isTutorialRun ?? false;

        if (_loseCondition != null)
        {
            loseConditionSubtitleText.SetText(LocalizationManager.GetLocalizedValue(_loseCondition, loseConditionSubtitleText));
        }
        else
        {
            loseConditionSubtitleText.gameObject.SetActive(false);
        }

        MasterUI.Instance.TryToInstantiateMenuCamera();

        MasterUI.Instance.currentPostProcessVolume.profile = RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.Default);

        runStats = currentRunManagerEntity.playerRunStatistics;

        if (playerHasWon)
        {
            SoundManager.Instance.PlaySound("Victory_sound", false);


            statusText.SetText(LocalizationManager.GetLocalizedValue("victory_title", statusText));
        }
        else
        {
            statusText.SetText(LocalizationManager.GetLocalizedValue("defeat_title", statusText));
        }

        // The run's current node at the end names the planet shown, for both outcomes.
        planetWherePlayerDied = currentRunManagerEntity.currentNodeEntity.myRunNodeType.GetNodeName();

        planetWherePlayerDiedText.SetText(planetWherePlayerDied.ToString());

        runCurrencyAtEnd = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentInventory.currentRunCurrency;

        timeInRun = runStats.TimeInRunSeconds;
        timeInRunText.SetText(GetTimeInRunText());

        // Creates one pilot container per mecha in the run. Each starts fully transparent (alpha
        // 0) and is registered with the sequencer as a Fade tween.
        for (int i = 0; i < TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun.Count; i++)
        {
            GameObject pilotContainer = Instantiate(pilotsPrefab, pilotsContainer.transform);
            pilotContainer.GetComponent<CanvasGroup>().alpha = 0;
            GenericDotWeen tween = new GenericDotWeen();
            tween.tweenType = GenericDotWeen.TweenType.Fade;
            tween.objectToTween = pilotContainer.transform;            
            tweens.tweensArray.Add(tween);


            pilotContainer.GetComponent<CombatEndPilotContainer>().Init(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun[i]);
        }

        // enemyCount indexes the next free enemy slot; boss kills light their boss slot and do not
        // use one. Example: with four enemy slots, the first four non-boss types in the
        // dictionary's enumeration order fill the slots. The loop stops there, so any entry after
        // that point, boss or not, is not shown.
        int enemyCount = 0;
        foreach (EnemyDeadInLevelInfo enemyInfo in runStats.deadEnemiesInRun.Values)
        {
            if (enemyInfo.enemyDeadTypeID == "rbt_Boss1")
            {
                bosses[0].SetActive(true);
            }
            else if (enemyInfo.enemyDeadTypeID == "rbt_Boss2Cold" || enemyInfo.enemyDeadTypeID == "rbt_Boss2Hot")
            {
                bosses[1].SetActive(true);
            }
            else if (enemyInfo.enemyDeadTypeID == "rbt_Boss3")
            {
                bosses[2].SetActive(true);
            }
            else
            {
                GameObject enemyToActive = enemies[enemyCount];
                enemyToActive.SetActive(true);

                GenericDotWeen tween = new GenericDotWeen();
                tween.tweenType = GenericDotWeen.TweenType.Fade;
                tween.objectToTween = enemyToActive.transform;
                tweens.tweensArray.Add(tween);

                enemyToActive.GetComponent<CombatEndEnemyContainer>().Init(enemyInfo.enemyDeadTypeID, enemyInfo.deadCount);

                enemyCount++;
            }

            // Stops once every enemy slot is used; otherwise the next non-boss kill would index
            // past the end of enemies.
            if (enemyCount >= enemies.Count)
                break;

        }

        combatsDoneText.text = runStats.completedCombats.ToString();
        eventsDoneText.text = runStats.completedEvents.ToString();
        storesDoneText.text = runStats.timesVisitedTheStore.ToString();
        contractsDoneText.text = runStats.completedContracts.ToString();
        buildingsDestroyedText.text = runStats.totalBuildingsDestroyed.ToString();
        totalPlayerTurnsText.text = runStats.totalPlayerTurns.ToString();

        // Achievements are checked for tutorial runs as well; only the stats step depends on
        // isTutorialRun.
        TryUnlockAchievements();
        if (isTutorialRun)
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager?.OnTutorialRunEnd();
        }
        else
        {
            SetStats();
        }



        // Saving comes after SetStats, so the end-of-run currency it puts into runStats is written
        // out. The run save is erased only after the stats and general data have been saved.
        Backend.IgnitedSteelStatsXML.SaveStatsXML(runStats);

        Backend.IgnitedSteelSaves.SaveGeneralData();

        TemporalSingleton<MasterController>.Instance.EraseSaveRun();

        // Sets the selection for the current input now, and the subscription keeps it updated.
        // OnLoadHUBButton removes the handler.
        UpdateUIWithInputInRunEndMenu();

        InputManager.instance.OnControllerChanged += UpdateUIWithInputInRunEndMenu;

	}

    /// <summary>
    /// Only a win can unlock anything here. Example: take a win with no pilot killed, Hayase
    /// equipped, and the double-heat, more-enemies and less-repair modifiers active. That tries
    /// ach_completeRunNoDeath_ID, ach_beatGameHayase_ID, the three modifier achievements, and
    /// ach_ngpComplete3_ID.
    /// </summary>
    void TryUnlockAchievements()
    {
        if (playerHasWon)
        {
            if (runStats.pilotsKilled == 0)
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_completeRunNoDeath_ID");
            }
            // Each mecha's equipped pilot ID maps to one beat-the-game achievement; pilots not
            // listed unlock nothing.
            for (int i = 0; i < TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun.Count; i++)
            {
                switch (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun[i].EquippedPilot.ID)
                {
                    case "pilot_Igret":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameIgret_ID");
                        break;
                    case "pilot_SamJehuty":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameSam_ID");
                        break;
                    case "pilot_Aaliyah":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameAliyah_ID");
                        break;
                    case "pilot_Hayase":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameHayase_ID");
                        break;

                    case "pilot_LiuMin":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameLiuMin_ID");
                        break;

                    case "pilot_MarcoAznable":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameMarco_ID");
                        break;

                    case "pilot_ADA":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameAda_ID");
                        break;

                    case "pilot_NoahBaker":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameNoah_ID");
                        break;

                    case "pilot_SilverDingo":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameSilver_ID");
                        break;

                    case "pilot_EdiAsaju":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameEdi_ID");
                        break;

                    case "pilot_Isaac":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameIsaac_ID");
                        break;

                    case "pilot_Hidachi":
                        Backend.IgnitedSteelAchievements.TryToUnlock("ach_beatGameHidachi_ID");
                        break;

                    default:
                        break;
                }
            }

            // Counts how many of the five checked ngp store modifiers are active. Three or more
            // unlock the combined achievement below.
            int ngpContractsCompleted = 0;
            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_double_heat"))
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpHeatUp_ID");
                ngpContractsCompleted++;
            }


            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_higher_price"))
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpShopPricesUp_ID");
                ngpContractsCompleted++;
            }

            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_more_enemies"))
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpEnemyNumberUp_ID");
                ngpContractsCompleted++;
            }


            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_extra_enemy_health"))
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpEnemyHealthUp_ID");
                ngpContractsCompleted++;
            }


            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_less_end_combat_repair"))
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpLessRepairs_ID");
                ngpContractsCompleted++;
            }

            if (ngpContractsCompleted >= 3)
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_ngpComplete3_ID");
            }
        }

    }


    /// <summary>
    /// Called only for non-tutorial runs. A win records a final boss kill and marks the full game
    /// as completed. Every such run counts as played, marks the first run as played, and stores
    /// runCurrencyAtEnd in runStats before Init saves it.
    /// </summary>
    void SetStats()
    {
        if (playerHasWon)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneTimeKilledFinalBoss();
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.hasCompletedTheFullGameOnce = true;
        }

        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneRunPlayed();
        runStats.SetCurrencyAtEndOfRun(runCurrencyAtEnd);

        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.hasPlayedTheFirstRun = true;
    }

    /// <summary>
    /// Splits timeInRun into hours, minutes and seconds, each at least two digits. Example: 3725
    /// seconds gives 1 hour, 62 % 60 = 2 minutes and 5 seconds, so "01:02:05". Hours do not wrap,
    /// so 90000 seconds gives "25:00:00".
    /// </summary>
    string GetTimeInRunText()
    {
        //Esto minutos y segundos pasados
        int seconds = timeInRun % 60; //Use % to get the remainder
        int minutes = Mathf.FloorToInt(timeInRun / 60) % 60; //Use / for round number
        int hours = Mathf.FloorToInt((timeInRun) / 3600);

        return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
    }



    /// <summary>
    /// Opens the unlocked panel and adds one row per unlocked ID that GetEntry resolves. IDs for
    /// which it returns null get no row.
    /// </summary>
    void ShowUnlockedElements()
    {
        if (runStats.unlockedItemsIDsInRun.Count > 0)
        {
            unlockedElementsPanel.SetActive(true);

            for (int i = 0; i < runStats.unlockedItemsIDsInRun.Count; i++)
            {
                var unlockableElement = Backend.IgnitedSteelUnlocks.GetEntry(runStats.unlockedItemsIDsInRun[i]);

                if (unlockableElement != null)
                {
                    GameObject unlockedElementGO = Instantiate(unlockedElementPrefab, verticalLayoutUnlockedElements.transform);

                    unlockedElementGO.GetComponent<RunEndUnlockedElement>().Init(unlockableElement, scrollBar, rect, content);
                }
            }
        }


    }


    /// <summary>
    /// Works in two presses when the run unlocked something: the first opens the unlocked panel and
    /// returns, and the next finds the panel active and moves on. The controller-change handler is
    /// removed on the first press either way.
    /// </summary>
    public void OnLoadHUBButton()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInRunEndMenu;
        if (runStats.unlockedItemsIDsInRun.Count > 0 && !unlockedElementsPanel.activeSelf)
        {
            ShowUnlockedElements();
            return;
        }

        // SetStats has already counted this win through AddOneTimeKilledFinalBoss. So a count of
        // at most one means this is the first recorded final boss kill, and the credits play.
        // Tutorial runs, losses and later wins go to the equipment menu.
        if (!isTutorialRun && playerHasWon && TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesKilledFinalBoss <= 1)
        {
            MasterUI.Instance.InstantiateCredits(false);
        }
        else
        {
            MasterUI.Instance.InstantiateEquipmentMenu();
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Keyboard or controller users get the continue button as the selection; mouse users get no
    /// selection.
    /// </summary>
    private void UpdateUIWithInputInRunEndMenu()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(continueButton);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }
}
