/*
 * Builds and runs the end-of-combat victory screen. Init computes and grants the combat's
 * currency, spawns one portrait per run mech, fills the killed-enemy and contract panels, and
 * hooks controller-change selection. Update counts one shared number up each frame so the total
 * and each income row tick toward their targets. A coroutine then repairs mechs and awards pilot
 * XP, writing before and after values into the portraits, with pilotsPortraits and _pilotsLevelUp
 * indexed like currentMechasInRun. The continue button steps through level-up popups, an optional
 * join request at act end, then the reward screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Characters;
using DG.Tweening;
using Modules;
using TMPro;
using UI.HUD_Elements.PilotJoinRequest;
using UI.HUD_Elements.PilotProgression;
using UI.InLevelBehaviours;
using UnityEngine;
using UnityEngine.UI;

public class VictoryPanelUI : MonoBehaviour
{
    [Header("Planet Panel")] 
    [SerializeField] 
    private TextMeshProUGUI planetNameText;
    [SerializeField] 
    private TextMeshProUGUI turnsText;
    [SerializeField]
    private TextMeshProUGUI currencyObtainedText;
    [Header("Income Details Panel")]
    [SerializeField] 
    private VictoryPanelUiIncomeDetail _incomeDetailBase;
    [SerializeField] 
    private VictoryPanelUiIncomeDetail _incomeDetailEnemiesKilled;
    [SerializeField] 
    private VictoryPanelUiIncomeDetail _incomeDetailTurns;
    [SerializeField] 
    private VictoryPanelUiIncomeDetail _incomeDetailContractBonus;
    [SerializeField] 
    private VictoryPanelUiIncomeDetail _incomeDetailBuildingsDestroyed;
    [Header("Crew Panel")] 
    [SerializeField]
    private Transform pilotsPanel;
    [SerializeField]
    private GameObject pilotsPrefab;
    [SerializeField]
    private GameObject pilotsHealedTextGO;
    /// <summary>
    /// Rebuilt by SetPilotsText in the same order as currentMechasInRun. RepairMechas and
    /// AddXPToPilots read portrait i for mech i, so the two lists must stay aligned.
    /// </summary>
    public List<GameObject> pilotsPortraits;
    [Header("Enemies Panel")]
    [SerializeField]
    private Transform enemiesPanel;
    [SerializeField]
    private GameObject enemiesPrefab;
    [SerializeField]
    private GameObject noEnemiesKilledText;
    [Header("Contracts Panel")] 
    [SerializeField]
    private VictoryPanelContractsUIBehaviour contractPanel;
    
    [HideInInspector] 
    private float duration = 3.5f;
    
    private LevelReferences currentLevelReferences;
    private MapSettingsActs currentMapSetting;
    private PlayerLevelStatistics levelStats;

    [SerializeField] 
    private TweenLauncher myTweenLauncher;
    [SerializeField]
    private UnityEngine.UI.Button bountyButton;
    [SerializeField]
    private GameObject firstMenuButton;

    [SerializeField]
    private PilotLevelProgressionPopupBehaviour _pilotProgressionPopup;
    [SerializeField]
    private PilotJoinRequestPopupBehaviour _pilotJoinRequestPopup;

    /// <summary>
    /// One flag per mech slot, set by AddXPToPilots when that pilot gained a level.
    /// CloseVictoryPanelRoutine reads it to pick which progression popups to show; it holds three
    /// slots.
    /// </summary>
    private bool[] _pilotsLevelUp = new bool[3];
    
    [Header("Text Number Animation")] 
    private float currentMoneyTextCounter;
    private float moneyTextIncrement;
    /// <summary>
    /// Accumulated with += in SetCurrencyText, so it relies on starting at zero and on that method
    /// running once.
    /// </summary>
    private int totalCurrencyObtained;
    private int baseCurrency;
    private int enemyKilledCurrency;
    private int optimalTurnsCurrency;
    private int contractRewardMoreCurrency;
    /// <summary>
    /// Set the first time the total text is animated, so the looping money sound is started only
    /// once.
    /// </summary>
    private bool HasStartedLoop;
    

    /// <summary>
    /// Call once after the level is won. It grants currency, builds the panels and subscribes to
    /// controller changes, which OnDestroy undoes.
    /// </summary>
    public void Init(LevelReferences _currentLevelReferences)
    {
        currentLevelReferences = _currentLevelReferences;
        levelStats = currentLevelReferences.currentLevelManager.MyEntity.levelStats;
        currentMapSetting = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentActMapGeneratorEntity.currentSettingsAct;
        planetNameText.text = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentNodeEntity.myRunNodeType.GetNodeName();
        turnsText.text= levelStats.turnsUsed.ToString();
        // Taken from a single frame's delta at Init, so the counter grows by a fixed step per
        // frame rather than per second. At 60 fps that is about 0.0167 * 200 ≈ 3.3 per frame.
        moneyTextIncrement = Time.deltaTime * 200;
        SetCurrencyText();
        SetPilotsText();
        SetDeathEnemiesPanel();
        InitializeContractPanel();
        // Re-selects or clears the focused button whenever the input device changes. The call
        // right below applies the current device once.
        InputManager.instance.OnControllerChanged += UpdateUIWithInputInVictoryPanel;
        UpdateUIWithInputInVictoryPanel();
        SoundManager.Instance.SetLowPassFilter(1800);
        
       CheckAchievements();
    }

    /// <summary>
    /// Unsubscribes so the input manager stops calling into this panel once it is destroyed.
    /// </summary>
    private void OnDestroy() {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInVictoryPanel;
    }

    /// <summary>
    /// Computes the reward from map settings and level stats, fills the income rows and adds the
    /// result to the run inventory. Example: base 100, plus 3 kills at 20 (60), plus 2 spare turns
    /// at 10 (20) gives 180. With 5 per building and 2 buildings the penalty is 5*2*180/100 = 18,
    /// leaving 162. A 10 currency contract then adds floor(16.2) = 16, for 178.
    /// </summary>
    private void SetCurrencyText()
    {
        RunManagerEntity _runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
        // Turns left unused in the level. This number scales the spare-turn reward and is the one
        // shown on the turns row.
        int remainingTurns = currentLevelReferences.currentTileManager.myEntity.numberOfTurns - levelStats.turnsUsed;
        
        baseCurrency = currentMapSetting.levelCompletedCurrencyReward;
        enemyKilledCurrency = currentMapSetting.levelEnemyKilledCurrencyReward * levelStats.enemiesKilled;
        optimalTurnsCurrency = remainingTurns * currentMapSetting.levelRewardPerOptimalTurn;
            
        totalCurrencyObtained += baseCurrency;
        totalCurrencyObtained += enemyKilledCurrency;
        totalCurrencyObtained += optimalTurnsCurrency;

        int destroyedBuildingsMoney = 0;
        // The building penalty is a percentage of the subtotal per destroyed building, computed
        // with integer division. It is not applied on the last node of an act.
        if (!TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.IsLastNodeInAct) {
            destroyedBuildingsMoney =
                (currentMapSetting.buildingDestroyedMoney * levelStats.buildingsDestroyed * totalCurrencyObtained) / 100;
        }

        totalCurrencyObtained -= destroyedBuildingsMoney;

        // Clamp so a large building penalty cannot make the reward negative.
        if (totalCurrencyObtained < 0) {
            totalCurrencyObtained = 0;
        }
        
        if (_runManager.Contracts.IsStoreContractRewardActive("upg_moreCurrency")) {
            _incomeDetailContractBonus.gameObject.SetActive(true);
            int contractModifier =_runManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_moreCurrency");
            // The contract bonus is a percentage of the already penalised and clamped total,
            // rounded down.
            contractRewardMoreCurrency = Mathf.FloorToInt((totalCurrencyObtained) * contractModifier / 100f);
            _incomeDetailContractBonus.Init(contractModifier);
            _incomeDetailContractBonus.SetIncomeValue(contractRewardMoreCurrency);
        }
        else
        {
            _incomeDetailContractBonus.gameObject.SetActive(false);
        }
        // contractRewardMoreCurrency stays zero when the contract is inactive, so this adds
        // nothing in that case.
        totalCurrencyObtained += contractRewardMoreCurrency;

        // The building row is shown only when a penalty applied, and it displays the amount as a
        // negative value.
        if (destroyedBuildingsMoney == 0) {
            _incomeDetailBuildingsDestroyed.gameObject.SetActive(false);
        }
        else {
            _incomeDetailBuildingsDestroyed.gameObject.SetActive(true);
            _incomeDetailBuildingsDestroyed.Init(levelStats.buildingsDestroyed);
            _incomeDetailBuildingsDestroyed.SetIncomeValue(- destroyedBuildingsMoney);
        }
        // Rows with no earnings are hidden. Init both activates a row and inserts its count into
        // the localized text.
        if (enemyKilledCurrency > 0) {
            _incomeDetailEnemiesKilled.Init(levelStats.enemiesKilled);
        }
        else {
            _incomeDetailEnemiesKilled.gameObject.SetActive(false);
        }
        if (optimalTurnsCurrency > 0) {
            _incomeDetailTurns.Init(remainingTurns);
        }
        else {
            _incomeDetailTurns.gameObject.SetActive(false);
        }
        
        // Currency is granted here, during Init, before any animation plays. The same total is
        // stored in the level statistics.
        _runManager.currentInventory.AddCurrency(totalCurrencyObtained);
        currentLevelReferences.currentLevelManager.MyEntity.levelStats.SetCurrencyObtainedInCombat(totalCurrencyObtained);
    }
    
    /// <summary>
    /// Advances the shared counter and redraws the total and each income row. Only the total drives
    /// the looping sound.
    /// </summary>
    private void Update()
    {
        currentMoneyTextCounter += moneyTextIncrement;
        
        UpdateTextAnimationMoney(ref currencyObtainedText, totalCurrencyObtained, true);
        
        UpdateTextAnimationMoney(_incomeDetailBase, baseCurrency, false);
        UpdateTextAnimationMoney(_incomeDetailEnemiesKilled, enemyKilledCurrency, false);
        UpdateTextAnimationMoney(_incomeDetailTurns, optimalTurnsCurrency, false);
        UpdateTextAnimationMoney(_incomeDetailContractBonus, contractRewardMoreCurrency, false);
    }

    /// <summary>
    /// While below the target, shows the counter rounded with group separators plus a TextMeshPro
    /// sprite tag; after that, shows the exact target. From then on, each call with sound on calls
    /// StopLoopedSoundFx.
    /// </summary>
    private void UpdateTextAnimationMoney(ref TextMeshProUGUI _text, int _moneyTarget, bool _soundOn)
    {
        if (_soundOn && !HasStartedLoop)
        {
            HasStartedLoop = true;
            SoundManager.Instance.PlayLoopedSoundFx("CombatRewardMoney_sound");
        }
            
        if (currentMoneyTextCounter < _moneyTarget)
        {
            _text.text = currentMoneyTextCounter.ToString("N0") + " <sprite=7>";
        }
        else
        {
            if(_soundOn) SoundManager.Instance.StopLoopedSoundFx();
            _text.text = _moneyTarget.ToString("N0") + " <sprite=7>";
        }
    }

    /// <summary>
    /// Same counting rule for an income row. The counter is truncated to int before it goes into
    /// the row's template.
    /// </summary>
    private void UpdateTextAnimationMoney(VictoryPanelUiIncomeDetail _text, int _moneyTarget, bool _soundOn)
    {
        if (_soundOn && !HasStartedLoop)
        {
            HasStartedLoop = true;
            SoundManager.Instance.PlayLoopedSoundFx("CombatRewardMoney_sound");
        }
            
        if (currentMoneyTextCounter < _moneyTarget)
        {
            _text.SetIncomeValue((int)currentMoneyTextCounter);
        }
        else
        {
            if(_soundOn) SoundManager.Instance.StopLoopedSoundFx();
            _text.SetIncomeValue(_moneyTarget);
        }
    }

    /// <summary>
    /// Creates one transparent portrait, scaled to 0.95, for each mech in the run. It then starts
    /// the delayed repair and XP sequence.
    /// </summary>
    private void SetPilotsText()
    {
        // Cleared first so portrait indices line up with currentMechasInRun from zero.
        pilotsPortraits.Clear();
        
        
        for (int i = 0; i < TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun.Count; i++)
        {
            MechaEntity mech = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun[i];
            // Mechs at zero health or below have their pilot replaced by the default before the
            // portrait is initialised with the mech.
            if (mech.CurrentHealth <= 0)
            {
                mech.SetDefaultPilotAtMechaDeath();
            }
            
            GameObject pilot = Instantiate(pilotsPrefab, pilotsPanel);
            pilot.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
            pilot.GetComponent<CanvasGroup>().alpha = 0;
            pilot.GetComponent<CombatEndPilotContainer>().Init(mech);
            pilotsPortraits.Add(pilot);
        }

        StartCoroutine(AddXPAndHealth());
    }

    /// <summary>
    /// Waits 3 seconds, shows the healed text, and applies repair before XP. One second later it
    /// plays the bounty button's tweens and makes the button clickable.
    /// </summary>
    IEnumerator AddXPAndHealth()
    {
        yield return new WaitForSeconds(3);
        pilotsHealedTextGO.SetActive(true);
        RepairMechas();
        AddXPToPilots();
        yield return new WaitForSeconds(1f);
        bountyButton.gameObject.GetComponent<TweenLauncher>().LaunchSequences();
        bountyButton.interactable = true;
    }

    /// <summary>
    /// Heals each surviving mech by a percentage of its max health and records its health before
    /// and after in the portrait container. Destroyed mechs are reset instead.
    /// </summary>
    public void RepairMechas() {
        RunManagerEntity _currentRunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        // The base percentage comes from the act settings table, using the act index plus one,
        // truncated to a whole number.
        float baseRepairAmount = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "lifePercentageRestoredAfterCombat",
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentRunAct + 1);

        float extraRepairAmount = 0;
        float comboAmount = 0;

        if (_currentRunManagerEntity.Contracts.IsStoreContractRewardActive("upg_combatEndRepair")) {
            extraRepairAmount +=
                _currentRunManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_combatEndRepair");
        }

        int destroyedBuildingLessHealth =
            (currentMapSetting.buildingDestroyedLessHealth * levelStats.buildingsDestroyed);

        // One percentage shared by all mechs: base plus contract bonus minus the per-building
        // penalty. Example: 30 + 10 - 1 building at 5 = 35.
        comboAmount = baseRepairAmount + extraRepairAmount - destroyedBuildingLessHealth;

        for (int i = 0; i < _currentRunManagerEntity.currentMechasInRun.Count; i++) {
            // Plays the heal sound once per mech, including destroyed ones.
            SoundManager.Instance.PlaySound("StoreHeal_sound");
            MechaEntity mech = _currentRunManagerEntity.currentMechasInRun[i];
            // Relies on pilotsPortraits having the same order as currentMechasInRun and at least
            // as many entries.
            CombatEndPilotContainer container = pilotsPortraits[i].GetComponent<CombatEndPilotContainer>();
            container.previousHp = mech.CurrentHealth;
            if (mech.CurrentHealth > 0) {
                float mechRepairAmount = comboAmount;
                // This pilot adds its upgrade value to the percentage, for its own mech only.
                if (mech.EquippedPilot.ID == "pilot_Isaac")
                {
                    mechRepairAmount += (mech.EquippedPilot.GetPermanentUpgradeCuantitativeEffect());
                }

                // Turns the percentage, plus the mech's perk percentage, into health points.
                // Example: max 200 at 35% gives floor(70) = 70.
                int percentageToRepair = Mathf.FloorToInt(mech.MaxHealth * (mechRepairAmount + mech.ExtraHealthPercentageRepairedAtBattleEndFromPerk) / 100);
                if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_less_end_combat_repair")) {
                    // This contract removes a percentage of the heal using integer math. With a
                    // value of 50, 70 becomes 70 - 35 = 35.
                    percentageToRepair -= percentageToRepair * TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_less_end_combat_repair") / 100;
                }

                // Floor at zero so a high building penalty never subtracts health.
                percentageToRepair = Mathf.Max(percentageToRepair, 0);
                
                // On the last node of an act, the computed amount is replaced by the full max
                // health. When the reduced-repair contract is active it is half the max health, by
                // integer division. Either way the amount is added to current health.
                if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.IsLastNodeInAct)
                {
                    if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_less_end_combat_repair")) {
                        percentageToRepair = (mech.MaxHealth / 2);
                    }
                    else {
                        percentageToRepair = mech.MaxHealth;
                    }
                }
                
                mech.CurrentHealth += percentageToRepair;
            }
            else
            {
                mech.ResetHealthAtCharacterDeath();
            }
            // The portrait reads this together with previousHp to animate the health change.
            container.nextHp = mech.CurrentHealth;
        }
    }

    /// <summary>
    /// Gives each pilot that did not die level-completion XP plus a per-kill amount. It also fills
    /// each portrait's XP values and the level-up flags.
    /// </summary>
    public void AddXPToPilots()
    {
        List<MechaEntity> listOfRunMechs = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun;
        for (int i = 0; i < listOfRunMechs.Count; i++)
        {
            CombatEndPilotContainer container = pilotsPortraits[i].GetComponent<CombatEndPilotContainer>();
            // Set before the death check, so the portraits of dead pilots also start their
            // animation.
            container.hasToStartLerp = true;
            MechaEntity mech = listOfRunMechs[i];
            // A null character info counts as not dead. Pilots that died get no XP.
            if (mech.currentCharacterInfo?.hasPilotDiedInCombat == true)
            {
                continue;
            }

            PilotEntity pilot = mech.EquippedPilot;
            
            int totalXPReceived = 0;
            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.IsLastNodeInAct)
            {
                // Level-completion XP is doubled on the last node of an act.
                totalXPReceived += currentMapSetting.levelCompletedExperienceReward * 2;
            }
            else
            {
                totalXPReceived += currentMapSetting.levelCompletedExperienceReward;
            }
            // One random roll per pilot, multiplied by its kills. Random.Range with ints excludes
            // the maximum, so a reward of 10 gives 5 to 9 per kill.
            totalXPReceived += pilot.enemiesKilledInLastCombat * UnityEngine.Random.Range(currentMapSetting.levelEnemyKilledExperienceReward / 2, currentMapSetting.levelEnemyKilledExperienceReward);
            // Reset so these kills are not counted again in a later combat.
            pilot.enemiesKilledInLastCombat = 0;
            if (pilot.ID == "pilot_SamJehuty")
            {
                // Percentage bonus on the whole amount, using integer math: 40 XP with a value of
                // 25 becomes 50.
                totalXPReceived += totalXPReceived * pilot.GetPermanentUpgradeCuantitativeEffect() / 100;
            }
            int prevPilotLevel = pilot.pilotLevel;
            // Captured before AddExperiencePoints so a level-up can fill the bar to the old
            // level's threshold.
            int prevXPForLevel = pilot.CurrentLevelPilotLevelUpPoints;
            container.previousXp = pilot.currentLevelPilotExperiencePoints;
            pilot.AddExperiencePoints(totalXPReceived,out int _levelsGained);
            if(_levelsGained > 0) {
                // On a level-up, the bar animates to the previous level's threshold, and LevelUp
                // receives the levels gained and the old level.
                container.nextXp = prevXPForLevel;
                container.LevelUp(_levelsGained, prevPilotLevel);
                container.haveLeveledUp = true;
                _pilotsLevelUp[i] = true;
            }
            else {
                // Otherwise the bar animates to the new experience within the same level.
                container.nextXp = pilot.currentLevelPilotExperiencePoints;
            }
        }
    }

    /// <summary>
    /// Adds one entry per killed enemy type, each scaling in over a longer linear tween than the
    /// one before. With no kills it shows the no-kills text instead.
    /// </summary>
    private void SetDeathEnemiesPanel()
    {
        foreach (EnemyDeadInLevelInfo enemy in currentLevelReferences.currentLevelManager.MyEntity.levelStats.deadEnemiesInLevel.Values)
        {
            // Incremented before use, so the first entry uses 5.5 seconds from the initial 3.5.
            duration += 2;
            
            GameObject enemieForPanel = Instantiate(enemiesPrefab, enemiesPanel);
            GenericDotWeen newDoTween = new GenericDotWeen();
            newDoTween.duration = duration;
            newDoTween.objectToTween = enemieForPanel.transform;
            newDoTween.join = false;
            newDoTween.targetScale = 1f;
            newDoTween.tweenType = GenericDotWeen.TweenType.Scale;
            newDoTween.easing = Ease.Linear;
            // Overwrites the first tween of the prefab's first sequence, so the prefab must
            // already hold at least one sequence with one tween.
            enemieForPanel.GetComponent<TweenLauncher>().tweensToLaunch[0].tweensArray[0] = newDoTween;
            enemieForPanel.GetComponent<CombatEndEnemyContainer>().Init(enemy.enemyDeadTypeID, enemy.deadCount);
        }

        if (currentLevelReferences.currentLevelManager.MyEntity.levelStats.deadEnemiesInLevel.Values.Count == 0)
        {
            noEnemiesKilledText.SetActive(true);
        }
    }

    private void InitializeContractPanel()
    {
        contractPanel.Init(currentLevelReferences.currentLevelManager.activeContractAtStart);
    }
    
    /// <summary>
    /// With a controller, selects the first menu button for navigation; with the mouse, clears the
    /// selection.
    /// </summary>
    public void UpdateUIWithInputInVictoryPanel()
    {
        if (InputManager.instance.IsControllingWithMouse == false)
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        else
            MasterUI.Instance.SetNewUISelectedGO(null);
    }
    
    #region Achievements

    /// <summary>
    /// Records boss kills for achievements on the last node of an act, keyed by enemy type IDs in
    /// the level's dead-enemy list. The second boss counts only when both of its variants are
    /// present. The no-death unlock is tried only when no pilot was killed in the run.
    /// </summary>
    private void CheckAchievements()
    {
        if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.IsLastNodeInAct)
        {
            //Kill first boss check
            if (currentLevelReferences.currentLevelManager.MyEntity.levelStats.deadEnemiesInLevel
                .ContainsKey("rbt_Boss1"))
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.
                    AddOneTimeKilledFirstBoss();

                if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.
                        playerRunStatistics.pilotsKilled == 0)
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.
                        TryToUnlockKillFirstBossNoDeaths();
                }
            }
            //Kill second boss check
            else if (currentLevelReferences.currentLevelManager.MyEntity.levelStats.deadEnemiesInLevel
                .ContainsKey("rbt_Boss2Cold") && currentLevelReferences.currentLevelManager.MyEntity.levelStats.deadEnemiesInLevel
                .ContainsKey("rbt_Boss2Hot"))
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.
                    AddOneTimeKilledSecondBoss();

                if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.
                        playerRunStatistics.pilotsKilled == 0)
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.
                        TryToUnlockKillSecondBossNoDeaths();
                }
            }
        }
    }
    #endregion

    public void OnContinueButton()
    {
        StartCoroutine(CloseVictoryPanelRoutine());
    }

    /// <summary>
    /// Shows a progression popup for each flagged pilot and waits for each to be confirmed. Then it
    /// shows an optional join request at act end, stops the money sound and moves to the reward
    /// screen.
    /// </summary>
    private IEnumerator CloseVictoryPanelRoutine()
    {
        // One WaitForEndOfFrame instance is reused for every wait.
        WaitForEndOfFrame waitOneFrame = new WaitForEndOfFrame();

        RunManagerEntity _currentRunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        for (int i = 0; i < _pilotsLevelUp.Length; i++)
        {
            if (_pilotsLevelUp[i])
            {
                bool canLevelUpContinue = false;
                MechaEntity _mechInCombat = _currentRunManagerEntity.currentMechasInRun[i];

                // The callback sets the flag, and the loop below polls it once per frame, so
                // popups are shown one at a time.
                _pilotProgressionPopup.Show(_mechInCombat, _mechInCombat.EquippedPilot, () => { canLevelUpContinue = true; });

                while (!canLevelUpContinue) yield return waitOneFrame;
            }
        }

        // Hidden after the loop whether or not any popup was shown.
        _pilotProgressionPopup.Hide();

        yield return waitOneFrame;

        // The join request appears only at the end of an act, and only when the run goes on.
        if (_currentRunManagerEntity.IsLastNodeInAct && !_currentRunManagerEntity.HasEndedTheRun)
        {
            bool canJoinContinue = false;
            
            _pilotJoinRequestPopup.Show(_currentRunManagerEntity, () => { canJoinContinue = true; });

            while (!canJoinContinue) yield return waitOneFrame;
        }
        
        // Stops the looped money sound in case it is still playing.
        SoundManager.Instance.StopLoopedSoundFx();
        yield return waitOneFrame;
        
        currentLevelReferences.currentLevelManager.GoToRewardScreenFromVictoryPanel();
    }
}
