/*
 * Holds the whole state of one run and moves it between memory and the save struct. A new run
 * starts from the chosen initial equipment. A loaded run first builds those defaults through the
 * same constructor, then overwrites them from the save and resolves node GUIDs through the
 * deserialized map. During play the run managers read the current act, node and skybox from here,
 * and draw module rewards, combat level IDs and pilot offers from it. They call AdvanceToNewAct to
 * reset the per-act state and save, and Serialize writes the same fields back, so a field added to
 * the run must be handled both there and in the save-loading constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraraVio.Unity.Runtime.Utils.Extensions;
using UI.GameMenusBehaviours.InitialEquipmentSelectionMenu;
using UnityEngine;

/// <summary>
///     Entity that contains all data of a run.
/// </summary>
public class RunManagerEntity
{
    /// <summary>
    ///     Maximum amount of Acts per Run.
    /// </summary>
    public int maxActs = 2;

    /// <summary>
    /// The run's mechas. A new run fills this with the first three from the initial equipment, and
    /// a loaded run replaces them with the saved mechas. Pilot checks such as IsPilotEquipped and
    /// the pilot bonus in PickARandomModule scan this list.
    /// </summary>
    public List<Characters.MechaEntity> currentMechasInRun;

    /// <summary>
    ///     All player Resources (Actors, Note Modifiers, Cards).
    /// </summary>
    public readonly InventoryEntity currentInventory;

    /// <summary>
    /// Run counters; AdvanceToNewAct adds one completed act here, and the counters are saved and
    /// restored with the run.
    /// </summary>
    public readonly PlayerRunStatistics playerRunStatistics;




    /// <summary>
    ///     Current Manager State.
    /// </summary>
    public RunManagerStates runManagerState;

    /// <summary>
    ///     MapGenerator of the current Act.
    /// </summary>
    private MapGeneratorEntity _currentActMapGeneratorEntity;


    /// <summary>
    ///     Current on interaction Node.
    /// </summary>
    public RunNodeEntity currentNodeEntity;

    /// <summary>
    ///     Current Event's info.
    /// </summary>
    public EventInfo nextEventInfoForNextEventNode;

    /// <summary>
    ///     Nodes already showed and visited.
    /// </summary>
    public readonly List<RunNodeEntity> nodesAlreadyShowed;

    /// <summary>
    ///     Nodes where the player selected an action for the current act.
    /// </summary>
    public readonly HashSet<RunNodeEntity> nodesSelectedDuringAct;

    /// <summary>
    ///     Backup of Pilots that already will have requested joining at least once in this Run. Serialized.
    /// </summary>
    private readonly List<string> _pilotsAlreadyRequestedJoiningMidRun;

    /// <summary>
    ///     All skyboxes that are gonna be used this run.
    /// </summary>
    private readonly List<int> _thisRunSkyboxesIndex;


    /// <summary>
    ///     Index of the current Act of this Run.
    /// </summary>
    private int _currentRunAct;

    /// <summary>
    /// Once this run moves into the second plane, we save the event weights and representation it uses of the first plane, so we can reuse them in other similar nodes.
    /// </summary>
    public List<EventWeights> secondPartEventsForThisRun;

    /// <summary>
    /// Aux bool to force the paths to be painted when player starts a new run, so the ship has its painter disabled.
    /// </summary>
    public bool shouldPaintPathsFromShip;

    /// <summary>
    ///     Backup of all Levels LayoutIDs that are allowed to be in game from each Objective type.
    /// </summary>
    private readonly RunSystems.RunLevelLayoutQueue _levelLayoutQueue;

    /// <summary>
    ///     Contract logic and rewards.
    /// </summary>
    private readonly RunSystems.RunContracts _contracts;



    /// <summary>
    /// AdvanceToNewAct replaces the generator, so a reference held across that call still points at
    /// the previous act's map.
    /// </summary>
    public MapGeneratorEntity currentActMapGeneratorEntity
    {
        get => _currentActMapGeneratorEntity;
    }

    /// <summary>
    /// Zero-based and running from 0 up to maxActs, so maxActs = 2 gives three acts; it indexes
    /// both the skybox list and the boss level lists.
    /// </summary>
    public int currentRunAct
    {
        get => _currentRunAct;
    }

    public RunSystems.RunLevelLayoutQueue LevelLayoutQueue
    {
        get => _levelLayoutQueue;
    }

    public RunSystems.RunContracts Contracts
    {
        get => _contracts;
    }

    /// <summary>
    /// True when the current node sits on the map's last layer; e.g. with 8 layers the node must
    /// have yLayerInMap 7. It reads currentNodeEntity, so a current node must be set.
    /// </summary>
    public bool IsLastNodeInAct
    {
        get => currentNodeEntity.yLayerInMap == currentActMapGeneratorEntity.NodeLayersCount - 1;
    }

    /// <summary>
    /// Because acts count from 0, with maxActs = 2 this is only true on the last layer of act index
    /// 2.
    /// </summary>
    public bool HasEndedTheRun
    {
        get => IsLastNodeInAct && currentRunAct == maxActs;
    }



    /// <summary>
    /// Builds a new run from mechas 0 to 2 of the initial equipment, with an empty inventory, empty
    /// stats and an empty map, picks the run's skyboxes and reports the run start to the backend.
    /// The order matters: the pilot list needs the mechas, the contracts receive this partly built
    /// entity, and the new-game-plus modifiers run last so they act on a fully set-up run.
    /// </summary>
    public RunManagerEntity(InitialEquipment initialEquipment)
    {
        shouldPaintPathsFromShip = true;
        secondPartEventsForThisRun = new List<EventWeights>();
        currentMechasInRun = new List<Characters.MechaEntity>();


        for (int i = 0; i < 3; i++)
        {
            currentMechasInRun.Add(initialEquipment.GetMecha(i));
        }


        currentInventory = new InventoryEntity();
        playerRunStatistics = new PlayerRunStatistics();
        _currentActMapGeneratorEntity = new MapGeneratorEntity();
        _currentRunAct = 0;
        // Starting pilots are stored as already requested, so
        // GetNextPilotsAvailableToRequestJoining never offers them.
        _pilotsAlreadyRequestedJoiningMidRun = new List<string>();
        for (int i = 0; i < currentMechasInRun.Count; i++)
        {
            _pilotsAlreadyRequestedJoiningMidRun.Add(currentMechasInRun[i].EquippedPilot.ID);
        }
        // Passing the readonly field as out lets the helper fill it in place; the helper reads
        // maxActs, which the field initializer has already set.
        CreateSkyboxList(out _thisRunSkyboxesIndex);
        _levelLayoutQueue = new RunSystems.RunLevelLayoutQueue();
        _contracts = new RunSystems.RunContracts(this);

        Backend.IgnitedSteelRichPresence.StartRun();
        Backend.IgnitedSteelRichPresence.StartAct(0);
        Backend.IgnitedSteelPlayerStats.StartRun();
        runManagerState = RunManagerStates.None;
        currentNodeEntity = null;
        nodesAlreadyShowed = new List<RunNodeEntity>();
        nodesSelectedDuringAct = new HashSet<RunNodeEntity>();
        nextEventInfoForNextEventNode = null;
        // Custom names are looked up by pilot ID and applied only where the equipment holds one.
        for (int i = 0; i < currentMechasInRun.Count; i++)
        {
            if (initialEquipment.TryGetCustomPilotName(currentMechasInRun[i].EquippedPilot.ID, out string pilotName))
            {
                currentMechasInRun[i].EquippedPilot.currentPilotName = pilotName;
            }
        }
        initialEquipment.ApplyNewGamePlusModifiers(this);
    }

    /// <summary>
    /// Loads a saved run. The chained constructor first builds a default run, including its backend
    /// run-start calls, and each saved value then overwrites that run. Null arrays in the save
    /// leave those defaults in place.
    /// </summary>
    public RunManagerEntity(Backend.SaveGameStruct_Run saveData) : this(new InitialEquipment())
    {
        _currentRunAct = saveData.CurrentAct;
        maxActs = saveData.MaxActs;
        runManagerState = (RunManagerStates)saveData.CurrentRunManagerState;
        currentInventory.Deserialize(saveData.Inventory);
        playerRunStatistics.Deserialize(saveData.PlayerRunStatistics);
        if (saveData.Mechas != null)
        {
            currentMechasInRun.Clear();
            for (int i = 0; i < saveData.Mechas.Length; i++)
            {
                Backend.SaveGameStruct_Mecha mech = saveData.Mechas[i];
                currentMechasInRun.Add(Characters.MechaEntity.Deserialize(mech));
            }
        }
        _levelLayoutQueue.Deserialize(saveData.LevelLayoutQueue);

        _contracts.Deserialize(saveData.Contracts);
        // The map is deserialized before any node lookup below, because the current, shown and
        // selected nodes are all resolved by GUID through it.
        _currentActMapGeneratorEntity.Deserialize(this, saveData.MapGenerator);

        currentActMapGeneratorEntity.TryGetNode(saveData.GuidCurrentNode, out currentNodeEntity);
        if (saveData.GuidsNodesAlreadyShowed != null)
        {
            nodesAlreadyShowed.Clear();
            foreach (string serializedNode in saveData.GuidsNodesAlreadyShowed)
            {
                // GUIDs that match no node in the map are skipped rather than added.
                if (currentActMapGeneratorEntity.TryGetNode(serializedNode, out RunNodeEntity loadedNode))
                {
                    nodesAlreadyShowed.Add(loadedNode);
                }
            }
        }
        if (saveData.GuidsNodesSelectedDuringAct != null)
        {
            nodesSelectedDuringAct.Clear();
            foreach (string serializedNode in saveData.GuidsNodesSelectedDuringAct)
            {
                if (currentActMapGeneratorEntity.TryGetNode(serializedNode, out RunNodeEntity loadedNode))
                {
                    nodesSelectedDuringAct.Add(loadedNode);
                }
            }
        }
        if (saveData.PilotsAlreadyRequestedJoiningMidRun != null)
        {
            _pilotsAlreadyRequestedJoiningMidRun.Clear();
            _pilotsAlreadyRequestedJoiningMidRun.AddRange(saveData.PilotsAlreadyRequestedJoiningMidRun);
        }
        if (saveData.SkyboxIndices != null)
        {
            _thisRunSkyboxesIndex.Clear();
            for (int i = 0; i < saveData.SkyboxIndices.Length; i++)
            {
                _thisRunSkyboxesIndex.Add(saveData.SkyboxIndices[i]);
            }
        }

        // Reports the loaded act, following the act 0 report made by the chained constructor.
        Backend.IgnitedSteelRichPresence.StartAct(_currentRunAct);
    }

    /// <summary>
    /// Moves the run to the next act. It counts the finished act, swaps in a new map and clears the
    /// node, event and state data that belong to a single act, while mechas, inventory, pilot
    /// history and skyboxes carry over. Contracts are updated before the save, so the saved file
    /// already holds the new act's contract state.
    /// </summary>
    public void AdvanceToNewAct()
    {
        playerRunStatistics.AddOneCompletedAct();
        _currentRunAct++;
        _currentActMapGeneratorEntity = new MapGeneratorEntity();
        runManagerState = RunManagerStates.None;
        currentNodeEntity = null;
        nodesAlreadyShowed.Clear();
        nodesSelectedDuringAct.Clear();
        nextEventInfoForNextEventNode = null;


        _contracts.OnAdvanceToNewAct();
        
        MasterController.Instance.SaveGame();
        Backend.IgnitedSteelRichPresence.StartAct(_currentRunAct);
    }

    /// <summary>
    /// Shuffles every skybox index in the pool and keeps the first maxActs + 1, one per act index,
    /// so no skybox repeats within a run. For example, maxActs = 2 with 5 skyboxes keeps 3 of them.
    /// The pool must hold at least that many skyboxes.
    /// </summary>
    private void CreateSkyboxList(out List<int> skyboxes)
    {
        skyboxes = new List<int>();
        List<int> tempList = new List<int>();
        for (int i = 0; i < RepresentationPool.instance.skyboxList.Count; i++)
        {
            tempList.Add(i);
        }
        tempList.Shuffle();

        // skyboxes and _thisRunSkyboxesIndex are the same storage here, because the constructor
        // passes the field as the out argument, so this loop fills the list assigned just above.
        while (_thisRunSkyboxesIndex.Count <= maxActs)
        {
            _thisRunSkyboxesIndex.Add(tempList[0]);
            tempList.RemoveAt(0);
        }
    }
    /// <summary>
    ///     Returns the index of this Run's skybox for the current Act.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public int GetCurrentSkyboxIndex()
    {
        // The list holds one entry per act index from 0 to maxActs, so this lookup covers every
        // act of the run.
        return _thisRunSkyboxesIndex[_currentRunAct];
    }



    /// <summary>
    ///     Selects a random module depending on the settings of the current act and the player's unlocks.
    /// </summary>
    /// <returns>The created random module.</returns>
    public Modules.ModuleEntity PickARandomModule(bool _isBossNode)
    {
        MapSettingsActs settingsAct = currentActMapGeneratorEntity.currentSettingsAct;
        Modules.ModuleEntity pickedModule = null;


        // The roll is 0 to 100 inclusive, because the int overload of Random.Range excludes its
        // upper bound.
        int percentage = UnityEngine.Random.Range(0, 100 + 1);
        float baseMaxPercentage = 100f;
        int pickedType = 0;
        int pickedLevel = 0;

        // ===================== RANDOM TYPE
        List<PercentajeModuleTypeStruct> percentages = new List<PercentajeModuleTypeStruct>()
        {
            new PercentajeModuleTypeStruct(settingsAct.percentajeSpecialAbility, 1),
            new PercentajeModuleTypeStruct(settingsAct.percentajeWeapon, 0),
            new PercentajeModuleTypeStruct(settingsAct.percentajeCore, 2),
        };
        // Types are tried from the highest weight down. Each weight is taken off 100, and the
        // first type whose remaining threshold the roll reaches wins. E.g. weapon 50, ability 30
        // and core 20 give thresholds 50, 20 and 0: a roll of 73 picks weapon, 35 picks ability
        // and 10 picks core. If the weights sum to less than 100, low rolls match nothing and the
        // type stays 0, a weapon.
        percentages.Sort((PercentajeModuleTypeStruct x, PercentajeModuleTypeStruct y) => y.percentaje.CompareTo(x.percentaje));
        for (int i = 0; i < percentages.Count; i++)
        {
            baseMaxPercentage -= percentages[i].percentaje;
            if (percentage >= baseMaxPercentage)
            {
                pickedType = percentages[i].moduleType;
                break;
            }
        }


        // ===================== RANDOM LEVEL
        List<WeightLevelModule> pickedLevels = new List<WeightLevelModule>();
        for (int i = 0; i < settingsAct.weightModuleLevel.Count; i++)
        {
            WeightLevelModule step = settingsAct.weightModuleLevel[i];
            // Copies each weight into a new object, so the adjustments below leave the act's own
            // settings untouched.
            pickedLevels.Add(new WeightLevelModule(step.percentaje, step.level));
        }

        // With this contract reward, level 1 loses the effect value (floored at 0) and the other
        // levels share it evenly. E.g. weights 60/30/10 for levels 1/2/3 with an effect of 20
        // become 40/40/20.
        if (Contracts.IsStoreContractRewardActive("upg_upgradedModulesRewards"))
        {
            for (int i = 0; i < pickedLevels.Count; i++)
            {
                if (pickedLevels[i].level == 1)
                {
                    pickedLevels[i].percentaje -= Contracts.GetPermanentUpgradeQuantitativeEffect("upg_upgradedModulesRewards");
                    if (pickedLevels[i].percentaje < 0)
                    {
                        pickedLevels[i].percentaje = 0f;
                    }
                }
                else
                {
                    pickedLevels[i].percentaje += Contracts.GetPermanentUpgradeQuantitativeEffect("upg_upgradedModulesRewards") / (pickedLevels.Count - 1);
                }
            }
        }

        // Only the first mecha whose pilot has this ID applies its effect. Levels 1 and 2 each
        // lose the effect divided by the level count minus one (floored at 0), and each other
        // level gains the full effect. E.g. with three levels and an effect of 10, levels 1 and 2
        // lose 5 each and level 3 gains 10.
        for (int i = 0; i < currentMechasInRun.Count; i++)
        {
            if (currentMechasInRun[i].EquippedPilot.ID == "pilot_ADA")
            {
                for (int j = 0; j < pickedLevels.Count; j++)
                {
                    if (pickedLevels[j].level == 1 || pickedLevels[j].level == 2)
                    {
                        pickedLevels[j].percentaje -= currentMechasInRun[i].EquippedPilot.GetPermanentUpgradeCuantitativeEffect() / (pickedLevels.Count - 1);
                        if (pickedLevels[j].percentaje < 0)
                        {
                            pickedLevels[j].percentaje = 0f;
                        }
                    }
                    else
                    {
                        pickedLevels[j].percentaje += currentMechasInRun[i].EquippedPilot.GetPermanentUpgradeCuantitativeEffect();
                    }
                }
                break;
            }
        }



        // The level is drawn with a fresh roll, using the same descending-threshold scheme as the
        // type; if no level matches, pickedLevel stays 0.
        pickedLevels.Sort((WeightLevelModule x, WeightLevelModule y) => y.percentaje.CompareTo(x.percentaje));
        baseMaxPercentage = 100f;
        percentage = UnityEngine.Random.Range(0, 100 + 1);
        for (int i = 0; i < pickedLevels.Count; i++)
        {
            baseMaxPercentage -= pickedLevels[i].percentaje;
            if (percentage >= baseMaxPercentage)
            {
                pickedLevel = pickedLevels[i].level;
                break;
            }
        }







        // Type 0 draws a weapon and type 1 an ability from the player's unlocks, and both are
        // built as attack modules. Boss nodes always get level 3 instead of the rolled level.
        if (pickedType == 0 || pickedType == 1)
        {
            Modules.AttackModuleEntity attack;

            if (pickedType == 0)
            {
                List<Modules.ModuleData> weapons = Backend.IgnitedSteelUnlocks.GetUnlockedWeapons();
                int pickedIndex = UnityEngine.Random.Range(0, weapons.Count);
                attack = Modules.AttackModuleEntity.NewInstance(weapons[pickedIndex].ID);
            }
            else
            {
                List<Modules.ModuleData> abilities = Backend.IgnitedSteelUnlocks.GetUnlockedAbilities();
                int pickedIndex = UnityEngine.Random.Range(0, abilities.Count);
                attack = Modules.AttackModuleEntity.NewInstance(abilities[pickedIndex].ID);
            }

            if (_isBossNode)
            {
                attack.SetModuleLevel(3);
            }
            else
            {
                attack.SetModuleLevel(pickedLevel);
            }
            pickedModule = attack;
        }
        else if (pickedType == 2)
        {
            // Type 2 draws a core module from the unlocked cores, with the same boss level rule.
            List<Modules.ModuleData> attack = Backend.IgnitedSteelUnlocks.GetUnlockedCores();
            int pickedIndex = UnityEngine.Random.Range(0, attack.Count);

            Modules.CoreModuleEntity coreModule = Modules.CoreModuleEntity.NewInstance(attack[pickedIndex].ID);
            if (_isBossNode)
            {
                coreModule.SetModuleLevel(3);
            }
            else
            {
                coreModule.SetModuleLevel(pickedLevel);
            }
            pickedModule = coreModule;
        }

        return pickedModule;
    }

    /// <summary>
    ///     Returns the ID that must be loaded for the current LVL spawn.
    /// </summary>
    public string PickLevelId(RunNodeTypeCombat.ObjectiveType _objective, bool _isBoss)
    {
        // Boss levels bypass the layout queue and are picked uniformly from the current act's list
        // in the pool.
        if (_isBoss)
        {
            List<string> levelsForCurrentRun = new List<string>(RepresentationPool.instance.bossesLevels[currentRunAct]);
            return levelsForCurrentRun[(UnityEngine.Random.Range(0, levelsForCurrentRun.Count))];
        }

        // The queue is prepared for the current act before any pop.
        _levelLayoutQueue.PrepareForAct(currentRunAct);

        if (_objective == RunNodeTypeCombat.ObjectiveType.DestroyAll)
        {
            return _levelLayoutQueue.PopDestroyEnemy();
        }

        else if (_objective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
        {
            return _levelLayoutQueue.PopDestroyObjectivesLevels();
        }

        else if (_objective == RunNodeTypeCombat.ObjectiveType.Defend)
        {
            return _levelLayoutQueue.PopDefendObjectivesLevels();
        }

        // Any objective other than the three above takes a flee level.
        return _levelLayoutQueue.PopFlee();
    }



    /// <summary>
    ///     Gets the next Pilots available for the Random Resource reward.
    /// </summary>
    /// <param name="result">Pilots to be returned.</param>
    /// <param name="pilotCount">Amount of pilots returned effectively.</param>
    public void GetNextPilotsAvailableToRequestJoining(ref Modules.PilotEntity[] result, out int pilotCount)
    {
        // Works on a copy, so removing pilots leaves the shared list unchanged.
        List<string> availablePilots = new List<string>(Modules.PilotEntity.PILOTS_AVAILABLE_TO_REQUEST_JOINING);

        // Walks backwards, so RemoveAt never skips the element after a removed one.
        for (int i = availablePilots.Count - 1; i >= 0; i--)
        {
            if (IsPilotEquipped(availablePilots[i]))
            {
                availablePilots.RemoveAt(i);
            }
            else if (HasPilotAlreadyRequestedJoining(availablePilots[i]))
            {
                availablePilots.RemoveAt(i);
            }
        }
        availablePilots.Shuffle();


        pilotCount = 0;
        // Fills result up to its length or until the candidates run out, and slots past pilotCount
        // keep whatever they held. E.g. a result of length 3 with 2 candidates gives pilotCount 2
        // and leaves result[2] unchanged. Each offered pilot is recorded so it is never offered
        // again this run.
        for (int i = 0; i < result.Length; i++)
        {
            if (i >= availablePilots.Count)
            {
                return;
            }
            result[i] = Modules.PilotEntity.NewInstance(availablePilots[i]);
            pilotCount++;
            _pilotsAlreadyRequestedJoiningMidRun.Add(availablePilots[i]);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private bool IsPilotEquipped(string pilotId)
    {
        for (int j = 0; j < currentMechasInRun.Count; j++)
        {
            if (currentMechasInRun[j].EquippedPilot.ID == pilotId)
            {
                return true;
            }
        }
        return false;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private bool HasPilotAlreadyRequestedJoining(string pilotId)
    {
        for (int j = 0; j < _pilotsAlreadyRequestedJoiningMidRun.Count; j++)
        {
            if (_pilotsAlreadyRequestedJoiningMidRun[j] == pilotId)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Builds the save struct from the current fields. Collections are copied into arrays, and
    /// nodes are stored as GUID strings so the load constructor can resolve them through the map.
    /// </summary>
    public Backend.SaveGameStruct_Run Serialize()
    {
        Backend.SaveGameStruct_Mecha[] mechasToSave = new Backend.SaveGameStruct_Mecha[currentMechasInRun.Count];
        for (int i = 0; i < currentMechasInRun.Count; i++)
        {
            mechasToSave[i] = currentMechasInRun[i].Serialize();
        }


        int[] skyboxes = new int[_thisRunSkyboxesIndex.Count];
        for (int i = 0; i < _thisRunSkyboxesIndex.Count; i++)
        {
            skyboxes[i] = _thisRunSkyboxesIndex[i];
        }

        string[] nodesAlreadyShowedSlz = new string[nodesAlreadyShowed.Count];
        for (int i = 0; i < nodesAlreadyShowed.Count; i++)
        {
            nodesAlreadyShowedSlz[i] = nodesAlreadyShowed[i].RunNodeGuid.ToString();
        }

        // A HashSet has no indexer, so a manual index writes the nodes in enumeration order.
        string[] nodesSelectedDuringActSlz = new string[nodesSelectedDuringAct.Count];
        {
            int index = 0;
            foreach (RunNodeEntity node in nodesSelectedDuringAct)
            {
                nodesSelectedDuringActSlz[index++] = node.RunNodeGuid.ToString();
            }
        }

        // The tutorial data stays default when no tutorial manager exists.
        Backend.SaveGameStruct_Tutorial tutorialData = default;
        if (MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity != null)
        {
            tutorialData = MasterController.Instance.MyMasterControllerEntity.tutorialManagerEntity.Serialize();
        }

        string[] pilotsAlreadyRequestedJoining = new string[_pilotsAlreadyRequestedJoiningMidRun.Count];
        for (int i = 0; i < _pilotsAlreadyRequestedJoiningMidRun.Count; i++)
        {
            pilotsAlreadyRequestedJoining[i] = _pilotsAlreadyRequestedJoiningMidRun[i];
        }


        // GuidCurrentNode is null when no node is current, as right after AdvanceToNewAct.
        return new Backend.SaveGameStruct_Run()
        {
            IsValid = true,
            CurrentAct = currentRunAct,
            MaxActs = maxActs,
            CurrentRunManagerState = (uint)runManagerState,
            Inventory = currentInventory.Serialize(),
            PlayerRunStatistics = playerRunStatistics.Serialize(),
            Mechas = mechasToSave,
            MapGenerator = _currentActMapGeneratorEntity.Serialize(),
            Contracts = _contracts.Serialize(),
            LevelLayoutQueue = _levelLayoutQueue.Serialize(),
            PilotsAlreadyRequestedJoiningMidRun = pilotsAlreadyRequestedJoining,
            SkyboxIndices = skyboxes,

            GuidsNodesAlreadyShowed = nodesAlreadyShowedSlz,
            GuidsNodesSelectedDuringAct = nodesSelectedDuringActSlz,
            GuidCurrentNode = currentNodeEntity?.RunNodeGuid.ToString(),
            TutorialData = tutorialData,

            IsOnUIRewardMenu = MasterController.Instance.MyMasterControllerEntity.isOnUIRewardMenu,
        };
    }



    /// <summary>
    /// Pairs a type weight with the type code that PickARandomModule uses: 0 weapon, 1 ability, 2
    /// core.
    /// </summary>
    private struct PercentajeModuleTypeStruct
    {
        public readonly int percentaje;
        public readonly int moduleType;

        public PercentajeModuleTypeStruct(int _percentaje, int _moduleType)
        {
            percentaje = _percentaje;
            moduleType = _moduleType;
        }
    }
}
