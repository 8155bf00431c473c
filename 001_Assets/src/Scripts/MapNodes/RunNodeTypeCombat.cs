/*
 * Generates, saves, restores and launches a combat node on the run map. A new node rolls its
 * biome, reward modules and objective with weighted draws. It then picks a level layout ID for
 * that objective and rolls the enemy preview, which loads the layout to size the enemy pool. The
 * save-data constructor restores those fields instead, and Serialize writes them back. Before the
 * fight, InitializeLevel parses the layout CSVs and, outside the tutorial, RandomZones stamps
 * random quadrant templates into the logic grid. StartNodeFunctionality then tears down the run
 * map objects and hands mechas, node and act settings to a new LevelInitializator.
 */
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using Random = UnityEngine.Random;

public class RunNodeTypeCombat : RunNodeType
{
    /// <summary>
    /// Rolled by TryDecideBiome or restored from save; Init and GetBiomeDescription both map it to
    /// their own strings.
    /// </summary>
    RepresentationPool.BiomeType myBiomePlanet;
    public RepresentationPool.BiomeType PlanetBiome => myBiomePlanet;

    /// <summary>
    /// The generation constructor always sets false; true only arrives from save data. When true,
    /// RandomZones is skipped and the enemy pool is the act's whole list.
    /// </summary>
    readonly bool isTutorial;

    public enum ObjectiveType
    {
        DestroyAll,
        Defend,
        DestroyObjective,
        Flee,
        DestroyBoss
    }

    ObjectiveType myObjective;

    /// <summary>
    /// Filled by RandomZones from the logic grid: Z is dimension 0 (rows), X is dimension 1
    /// (columns).
    /// </summary>
    int gridSizeZ;
    int gridSizeX;

    /// <summary>
    /// Preview enemy, rolled once by GetShownEnemy or matched by ID from save data.
    /// </summary>
    EnemyConfig shownEnemy;

    public bool isBossNode;

    private readonly RunManagerEntity _runManagerEntity;

    // ID of the level that was selected for this combat instance.
    // Only fetch it by calling `EnsureLevelLayout`.
    private readonly string _myLevelLayoutId;

    private LevelLayout myLevel;
    
    public LevelLayout MyLevel => this.myLevel;

    /// <summary>
    /// Logic grid indexed [row, column]. RandomZones rewrites its cells in place, and LogicLayout
    /// hands out this same array.
    /// </summary>
    private string[,] currentLevelInfoToCreateFirstLayer;
    private string[,] currentLevelInfoToCreateSecondLayer;
    
    public string[,] LogicLayout =>
        this.currentLevelInfoToCreateFirstLayer;
    
    public string[,] VisualLayout =>
        this.currentLevelInfoToCreateSecondLayer;
	
    /// <summary>
    /// modulesList is what gets saved and restored; combatRewardModules wraps the same generated
    /// modules with zero prices and is filled only at generation.
    /// </summary>
    public List<Modules.ModuleEntity> modulesList = new List<Modules.ModuleEntity>();
    public List<ModuleStruct> combatRewardModules = new List<ModuleStruct>();
    
    /// <summary>
    /// Null until built or restored; GetPossibleEnemiesInNode reuses it while it holds at least one
    /// entry.
    /// </summary>
    private List<EnemyConfig> possibleEnemiesInNode;

    /// <summary>
    /// Constructor for when the combat node has just been generated.
    /// </summary>
    /// <param name="runManagerEntity"></param>
    /// <param name="_bossNode"></param>
    public RunNodeTypeCombat(RunManagerEntity runManagerEntity, bool _bossNode)
    {
        _runManagerEntity = runManagerEntity;
        this.isBossNode = _bossNode;

        this.isTutorial = false;

        // Decide the biome.
        TryDecideBiome(_runManagerEntity, out this.myBiomePlanet);

        GetPossibleModules();
        // Boss nodes skip the weighted draw. If the draw selects nothing, the objective falls back
        // to DestroyAll.
        if (_bossNode)
        {
            this.myObjective = ObjectiveType.DestroyBoss;
        }
        else if (TryDecideObjective(
                _runManagerEntity, out WeightObjectives objectiveWeight))
        {
            this.myObjective = objectiveWeight.objective;
            _runManagerEntity.currentActMapGeneratorEntity.RebalanceObjectiveWeights(
                objectiveWeight);
        }
        else
        {
            this.myObjective = ObjectiveType.DestroyAll;
        }
        
        // The layout ID must be set before GetShownEnemy. Building the enemy pool loads the layout
        // by this ID to measure its grid.
        _myLevelLayoutId = _runManagerEntity.PickLevelId(
            this.myObjective, _bossNode);
        
        GetShownEnemy();
    }

    /// <summary>
    /// Deserialization constructor.
    /// </summary>
    /// <param name="runManagerEntity"></param>
    /// <param name="saveData"></param>
    public RunNodeTypeCombat(RunManagerEntity runManagerEntity,
        Backend.SaveGameStruct_RunNode saveData)
    {
        _runManagerEntity = runManagerEntity;
        this.isBossNode = saveData.Combat_IsBoss;
        this.isTutorial = saveData.Combat_IsTutorial;
        this.myBiomePlanet = (RepresentationPool.BiomeType) saveData.Combat_BiomeType;
        this.myObjective = (ObjectiveType) saveData.Combat_ObjectiveType;
        _myLevelLayoutId = saveData.Combat_LevelLayoutId;
        // Rewards are rebuilt from saved IDs through the unlock lookup. Weapon and Ability IDs
        // become attack module entities and Core IDs become core entities; any other type is
        // dropped.
        if (saveData.Combat_ModuleRewards != null)
        {
            modulesList.Clear();
            
            for (int i = 0; i < saveData.Combat_ModuleRewards.Length; i++)
            {
                string moduleId = saveData.Combat_ModuleRewards[i];
                var moduleScriptableObject = (Modules.ModuleData)
                    Backend.IgnitedSteelUnlocks.GetUnlockable(moduleId);
                var moduleType = moduleScriptableObject.ModuleType;
                switch (moduleType)
                {
                    case Modules.ModuleData.Type.Weapon:
                    case Modules.ModuleData.Type.Ability:
                        this.modulesList.Add(
                            Modules.AttackModuleEntity.NewInstance(moduleId));
                        break;
                    case Modules.ModuleData.Type.Core:
                        this.modulesList.Add(
                            Modules.CoreModuleEntity.NewInstance(moduleId));
                        break;
                }
            }
        }
        
        // Each saved config is deserialized, and the preview is the one whose EnemyID equals the
        // saved shown ID; the last match wins. If none matches, shownEnemy stays null and
        // GetShownEnemy rolls a new one later.
        if (saveData.Combat_PosibleEnemiesInNode != null)
        {
            possibleEnemiesInNode = new List<EnemyConfig>();
            for (int i = 0; i < saveData.Combat_PosibleEnemiesInNode.Length; i++)
            {
                Backend.SaveGameStruct_EnemyConfig savedConfig
                    = saveData.Combat_PosibleEnemiesInNode[i];
                EnemyConfig enemyConfig = EnemyConfig.Deserialize(savedConfig);
                possibleEnemiesInNode.Add(enemyConfig);
                if (savedConfig.EnemyID == saveData.Combat_ShownEnemyID)
                {
                    this.shownEnemy = enemyConfig;
                }
            }
        }
    }

    public override void Serialize(ref Backend.SaveGameStruct_RunNode result)
    {
        // Enums are stored as uint and cast back on load, so reordering ObjectiveType or the biome
        // enum changes what existing saves mean.
        result.RunNodeType = (uint)Backend.SaveGameStruct_RunNodeType.Combat;
        result.Combat_LevelLayoutId = _myLevelLayoutId;
        result.Combat_ObjectiveType = (uint)this.myObjective;
        result.Combat_BiomeType = (uint)myBiomePlanet;
        result.Combat_IsBoss = this.isBossNode;
        result.Combat_IsTutorial = this.isTutorial;
        var modulesArr = new string[modulesList.Count];
        for (int i = 0; i < modulesList.Count; i++)
        {
            modulesArr[i] = modulesList[i].ID;
        }
        result.Combat_ModuleRewards = modulesArr;
        // The preview ID and the enemy pool are written only when they exist. A pool saved as null
        // is restored as null and rebuilt on demand.
        if (shownEnemy != null)
        {
            result.Combat_ShownEnemyID = shownEnemy.enemyPref.iD;
        }

        if (possibleEnemiesInNode is not null)
        {
            Backend.SaveGameStruct_EnemyConfig[] arr
                = new Backend.SaveGameStruct_EnemyConfig
                    [possibleEnemiesInNode.Count];
            for (int i = 0; i < possibleEnemiesInNode.Count; i++)
            {
                arr[i] = possibleEnemiesInNode[i].Serialize();
            }

            result.Combat_PosibleEnemiesInNode = arr;
        }
    }

    /// <summary>
    /// RandomZones reads the parsed logic grid, so the layout must be loaded first.
    /// </summary>
    public void InitializeLevel()
    {
        EnsureLevelLayout();
        if (!isTutorial)
            RandomZones();
    }

    /// <summary>
    /// Each call looks the layout up by ID and parses both CSVs into new arrays, replacing the
    /// previous grids, including any RandomZones edits. If parsing throws, the error is logged and
    /// the previous grids stay, which are null on the first call.
    /// </summary>
    private void EnsureLevelLayout()
    {
        var inst = Entities.LevelsEnt.LevelLayoutDatabase.Get();
        if (inst == null)
        {
            Debug.LogError("[RunNodeTypeCombat::EnsureLevelLayout]" +
                           " Could not find an instance of LevelLayoutDatabase");
        }

        inst.GetLayout(_myLevelLayoutId, out myLevel);

        try
        {
            this.currentLevelInfoToCreateFirstLayer =
                ExcelCSVParser.GetCSVGrid(myLevel.csvLogicLayout);
            this.currentLevelInfoToCreateSecondLayer =
                ExcelCSVParser.GetCSVGrid(myLevel.csvVisualLayout);
        }
        catch (Exception)
        {
            Debug.LogError("[RunNodeTypeCombat::EnsureLevelLayout]" +
                           $" Could not load {_myLevelLayoutId} .csv");
        }
    }
    
    /// <summary>
    /// The reward count starts at the act's per-combat maximum. Each mecha whose equipped pilot has
    /// the ID tested below then rolls for one extra reward: Range(0, 101) yields 0 to 100, so an
    /// effect of 25 succeeds on 26 of 101 rolls.
    /// </summary>
    void GetPossibleModules()
    {

        int rewards = Random.Range(0, 101);

        rewards = _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
            maxNumberOfModulesPerCombat;

        for (int i = 0; i < _runManagerEntity.currentMechasInRun.Count; i++)
        {
            if (_runManagerEntity.currentMechasInRun[i].EquippedPilot.ID == "pilot_Aaliyah")
            {
                if (Random.Range(0, 101) <= _runManagerEntity.currentMechasInRun[i].
                        EquippedPilot.GetPermanentUpgradeCuantitativeEffect())
                {
                    rewards++;
                }
            }
        }

        for (int i = 0; i < rewards; i++)
        {
            // done means "draw again": a module is redrawn until its ID is not already among this
            // node's rewards, so the rewards are unique by ID.
            bool done = true;
            Modules.ModuleEntity module = null;
            while (done)
            {
                done = false;
                module = _runManagerEntity.PickARandomModule(isBossNode);
                for (int j = 0; j < combatRewardModules.Count; j++)
                {
                    if (module.ID == combatRewardModules[j].module.ID)
                    {
                        done = true;
                        break;
                    }
                }
            }
            modulesList.Add(module);
            // Prices are zero here because these are combat rewards.
            combatRewardModules.Add(new ModuleStruct(0, 0, module));
        }

    }
    
    
    
    /// <summary>
    /// Rolled once and cached, so later calls and the save data see the same preview.
    /// </summary>
    public EnemyConfig GetShownEnemy()
    {
        if (shownEnemy != null)
        {
            return shownEnemy;
        }
        
        // C# evaluates the indexer target before its argument, so GetPossibleEnemiesInNode fills
        // possibleEnemiesInNode before Random.Range reads its Count.
        shownEnemy = GetPossibleEnemiesInNode()[Random.Range(0, possibleEnemiesInNode.Count)];

        return shownEnemy;
    }

    
    public List<EnemyConfig> GetPossibleEnemiesInNode()
    {
        if (this.possibleEnemiesInNode is not null && this.possibleEnemiesInNode.Count > 0)
        {
            return this.possibleEnemiesInNode;
        }

        List<EnemyConfig> enemiesInAct
            = _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct
                .enemyConfigAct;

        // The layout must be loaded so the grid size can set how many enemy varieties the level
        // gets.
        this.EnsureLevelLayout();

        if (this.isTutorial)
        {
            this.possibleEnemiesInNode = new List<EnemyConfig>(enemiesInAct);
            return this.possibleEnemiesInNode;
        }

        this.possibleEnemiesInNode = new List<EnemyConfig>();
        
        int pick = Random.Range(0, 101);
        float total = 100;

        // Variety count is floor(rows² / tilesPerEnemyVariety), clamped to the act maximum and
        // raised to at least 2. For example, 10 rows and 30 tiles per variety give floor(100 / 30)
        // = 3.
        int count = Mathf.FloorToInt(
            Mathf.Pow(this.currentLevelInfoToCreateFirstLayer.GetLength(0), 2) /
            _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                tilesPerEnemyVariety);

        if (count >
            _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                maxEnemyVarietyInLevel)
        {
            count = _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct
                .maxEnemyVarietyInLevel;
        }

        if (count < 2)
        {
            count = 2;
        }
        
        List<EnemyConfig> availableEnemiesConfigAct = new List<EnemyConfig>(enemiesInAct);

        float totalPercentage = 0f;
        
        // Walking backwards keeps RemoveAt from shifting entries not yet visited. Entries with
        // zero or negative probability are removed.
        for (int i = availableEnemiesConfigAct.Count - 1; i >= 0; i--)
        {
            totalPercentage += availableEnemiesConfigAct[i].spawnProbability;
            if (availableEnemiesConfigAct[i].spawnProbability <= 0f)
            {
                availableEnemiesConfigAct.RemoveAt(i);
            }
        }

        // Rescales when the sum is off from 100 by more than about 0.32, since the squared
        // difference must exceed 0.1. With a sum of 80, a weight of 40 becomes 50.
        if ((totalPercentage - 100) * (totalPercentage - 100) > .1f)
        {
            for (int i = 0; i < availableEnemiesConfigAct.Count; i++)
            {
                availableEnemiesConfigAct[i].spawnProbability =
                    availableEnemiesConfigAct[i].spawnProbability
                    * 100f / totalPercentage;
            }
        }

        // Sorting by descending weight is what the cumulative draw below relies on.
        availableEnemiesConfigAct.Sort((EnemyConfig x, EnemyConfig y)
            => y.spawnProbability.CompareTo(x.spawnProbability)
        );
        
        int loopCount
            = Mathf.Min(count, availableEnemiesConfigAct.Count);

        float substractedPercentage = 0;
        
        // Each pass draws one enemy without replacement. total starts at 100 minus the share
        // already taken, so the remaining weights span what is left. With weights 50, 30 and 20
        // and a first pick of 60, 100 − 50 = 50 ≤ 60 takes the 50. On the next pass total is 50; a
        // pick of 10 passes 50 − 30 = 20 and lands on 20 − 20 = 0, taking the 20. A pass whose
        // pick never reaches total adds nothing.
        for (int j = 0; j < loopCount; j++)
        {
            pick = Random.Range(0, 101);
            total = 100 - substractedPercentage;

            for (int i = 0; i < availableEnemiesConfigAct.Count; i++)
            {
                total -= availableEnemiesConfigAct[i].spawnProbability;
                if (pick >= total)
                {
                    possibleEnemiesInNode.Add(availableEnemiesConfigAct[i]);
                    substractedPercentage +=
                        availableEnemiesConfigAct[i].spawnProbability;
                    availableEnemiesConfigAct.RemoveAt(i);
                    break;
                }
            }
        }

        // Keeps the preview enemy in the pool when a preview already exists.
        if (!possibleEnemiesInNode.Contains(shownEnemy) && shownEnemy != null)
        {
            possibleEnemiesInNode.Add(shownEnemy);
        }

        return this.possibleEnemiesInNode;
    }

    public List<EnemyConfig> GetAllCurrentActEnemiesConfigs()
    {
        return _runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct
            .enemyConfigAct;
    }


    /// <summary>
    /// Cumulative draw over weights sorted descending. With 60, 30 and 10, a pick of 40 or more
    /// selects 60, 10 to 39 selects 30, and 0 to 9 selects 10.
    /// </summary>
    private static bool TryDecideObjective(
        RunManagerEntity runManagerEntity,
        out WeightObjectives weightObjective)
    {
        int pick = Random.Range(0, 101);
        float total = 100;

        runManagerEntity.currentActMapGeneratorEntity.FetchObjectiveWeights(
            out List<WeightObjectives> weightObjectives);

        weightObjectives.Sort((WeightObjectives x, WeightObjectives y)
            => y.weight.CompareTo(x.weight));
        
        for (int i = 0; i < weightObjectives.Count; i++)
        {
            total -= weightObjectives[i].weight;
            if (pick >= total)
            {
                weightObjective = weightObjectives[i];
                return true;
            }
        }

        // Reached only when the weights don't bring total down to the pick. For example, weights
        // summing to 90 leave total at 10, so picks 0 to 9 fail.
        weightObjective = null;
        return false;
    }

    private static bool TryDecideBiome(
        RunManagerEntity runManagerEntity,
        out RepresentationPool.BiomeType biomeType)
    {
        // Each biome becomes its share of the summed raw probabilities. For example, snow 1,
        // desert 1, grass 2 and lava 0 give 25, 25, 50 and 0.
        float x = runManagerEntity.currentActMapGeneratorEntity.
            currentSettingsAct.snowProbability
                        + runManagerEntity.currentActMapGeneratorEntity.
                            currentSettingsAct.desertProbability
                        + runManagerEntity.currentActMapGeneratorEntity.
                            currentSettingsAct.grassProbability
                        + runManagerEntity.currentActMapGeneratorEntity.
                            currentSettingsAct.lavaProbability;

        ProbabilityAndBiome PBsnow = new ProbabilityAndBiome(
            runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                snowProbability * 100 / x,
            RepresentationPool.BiomeType.Snow);

        ProbabilityAndBiome PBDesert = new ProbabilityAndBiome(
            runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                desertProbability * 100 / x,
            RepresentationPool.BiomeType.Desert);

        // The grass probability feeds the Acid biome.
        ProbabilityAndBiome PBAcid = new ProbabilityAndBiome(
            runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                grassProbability * 100 / x,
            RepresentationPool.BiomeType.Acid);

        ProbabilityAndBiome PBLava = new ProbabilityAndBiome(
            runManagerEntity.currentActMapGeneratorEntity.currentSettingsAct.
                lavaProbability * 100 / x,
            RepresentationPool.BiomeType.Lava);

        List<ProbabilityAndBiome> list = new List<ProbabilityAndBiome>
        {
            PBsnow,
            PBDesert,
            PBAcid,
            PBLava
        };

        list.Sort((ProbabilityAndBiome x, ProbabilityAndBiome y) =>
            y.percentaje.CompareTo(x.percentaje)
        );

        float totalPercentaje =
            PBsnow.percentaje + PBDesert.percentaje
                              + PBAcid.percentaje + PBLava.percentaje;
        
        // Any float shortfall below 100 goes to snow. List elements are struct copies, so the
        // adjusted copy must be written back by index.
        if (totalPercentaje < 100)
        {
            int snowIndex = list.FindIndex(p => p.biome == RepresentationPool.BiomeType.Snow);
            ProbabilityAndBiome snowEntry = list[snowIndex];
            snowEntry.percentaje += (100 - totalPercentaje);
            list[snowIndex] = snowEntry;
        }

        // Same cumulative draw as the objective; Default with an error log only when no entry is
        // reached.
        int pick = Random.Range(0, 101);
        float total = 100;
        for (int i = 0; i < list.Count; i++)
        {
            total -= list[i].percentaje;
            if (pick >= total)
            {
                biomeType = list[i].biome;
                return true;
            }
        }
        Debug.LogError("Default");
        biomeType = RepresentationPool.BiomeType.Default;
        return false;
    }
    
    public struct ProbabilityAndBiome
    {
        public float percentaje;
        public RepresentationPool.BiomeType biome;

        public ProbabilityAndBiome(float _percentaje, RepresentationPool.BiomeType _biome)
        {
            this.percentaje = _percentaje;
            this.biome = _biome;
        }
    }
    

    /// <summary>
    /// Replaces every "R" region of the logic grid. The grid is scanned top-left to bottom-right;
    /// each still-free "R" cell starts the largest square that fits, up to 5, and a random template
    /// of that size is copied in. Any "R" left afterwards becomes a random tile.
    /// </summary>
    public void RandomZones()
    {
        this.gridSizeX = this.currentLevelInfoToCreateFirstLayer.GetLength(1);

        // Duplicates act as weights: of 11 entries, "D" and "O" each come up 4/11 of the time, "B"
        // 2/11 and "FxH" 1/11.
        List<string> floorOrDoorList = new List<string>
        {
            "B",
            "D", "O", "D", "O",
            "B",
            "D", "O", "D", "O", 
            "FxH"
        };
        
        List<string[,]> zoneList2x2 = new List<string[,]>();
        List<string[,]> zoneList3x3 = new List<string[,]>();
        List<string[,]> zoneList4x4 = new List<string[,]>();
        List<string[,]> zoneList5x5 = new List<string[,]>();

        // Templates come from the Q2 to Q5 resource folders, one parsed CSV grid per file, grouped
        // by side length.
        List<UnityEngine.Object> files = new List<UnityEngine.Object>(Resources.LoadAll("Levels/Quadrants/Q2/"));
        for (int i = 0; i < files.Count; i++)
        {
            zoneList2x2.Add(ExcelCSVParser.GetCSVGrid((TextAsset) files[i]));
        }
        files = new List<UnityEngine.Object>(Resources.LoadAll("Levels/Quadrants/Q3/"));
        for (int i = 0; i < files.Count; i++)
        {
            zoneList3x3.Add(ExcelCSVParser.GetCSVGrid((TextAsset) files[i]));
        }
        files = new List<UnityEngine.Object>(Resources.LoadAll("Levels/Quadrants/Q4/"));
        for (int i = 0; i < files.Count; i++)
        {
            zoneList4x4.Add(ExcelCSVParser.GetCSVGrid((TextAsset) files[i]));
        }
        files = new List<UnityEngine.Object>(Resources.LoadAll("Levels/Quadrants/Q5/"));
        for (int i = 0; i < files.Count; i++)
        {
            zoneList5x5.Add(ExcelCSVParser.GetCSVGrid((TextAsset) files[i]));
        }

        this.gridSizeX = this.currentLevelInfoToCreateFirstLayer.GetLength(1);
        this.gridSizeZ = this.currentLevelInfoToCreateFirstLayer.GetLength(0);

        // A value of 1 marks an "R" cell that can still start or join a zone; 0 marks everything
        // else.
        int[,] visitedGrid = new int[this.gridSizeZ, this.gridSizeX];
        
        //R unplacedRoom // B borde // O open // D door // FxH block
        for (int i = 0; i < this.gridSizeZ; i++)
        {
            for (int j = 0; j < this.gridSizeX; j++)
            {
                string space = this.currentLevelInfoToCreateFirstLayer[i, j];
                try
                {
                    if (space.Equals("R"))
                    {
                        visitedGrid[i, j] = 1;
                    }
                    else
                    {
                        visitedGrid[i, j] = 0;
                    }
                }
                catch
                {
                    // A null cell makes Equals throw; it is logged and left at 0.
                    Debug.LogError($"Error trying to read level {_myLevelLayoutId}" +
                                   $"in coordinates {i} {j}");
                }
            }
        }

        int cols;
        int length = 5;
        int cellHeight = 0;

        int counterWidth = 0;
        int counterHeight = 0;
        int minZoneWidth = 0;
        for (int i = 0; i < this.gridSizeZ; i++)
        {
            for (int j = 0; j < this.gridSizeX; j++)
            {
                //Check in the visited grid if this coordinates have been visited or is not avariable to add,
                //in case we found an avariable space we do stuff.
                if (visitedGrid[i, j] == 1)
                {
                    //The counter is set to 0 for the newer cell
                    counterHeight = 0;
                    // Height counts consecutive rows downward from i where column j is still 1.
                    // The scan stops at a 0 or at the last row, which is never counted.
                    for (int kx = i; kx < this.gridSizeZ; kx++)
                    {
                        //The counter is set to 0 for the newer row
                        counterWidth = 0;
                        //Check in the current x coordinate new space avariable, if found  
                        //check until you found a non avariable space followed by how manny are known, in the end it
                        //will store in the minZoneWidth the minimum numbers of consecutive spaces
                        if (visitedGrid[kx, j] == 0 || kx == gridSizeZ - 1)
                        {
                            //If the row that we reached is the buttom one the height is equal to our counter
                            cellHeight = counterHeight;
                            break;
                        }
                        else
                        {
                            //this is for know the height of the space that i want to have, the counter is going to update each
                            //time that we found a row avariable, the last one indicate the height.
                            counterHeight++;
                            // For each counted row, width counts free cells rightward from j,
                            // never counting the last column. minZoneWidth ends as the smallest
                            // width across the rows, so the square fits every row.
                            for (int ky = j; ky < this.gridSizeX; ky++)
                            {
                                //we check in the current row if the space that we try is avariable,
                                if (visitedGrid[kx, ky] == 0 || ky == gridSizeX - 1)
                                {
                                    //In this if we check if the counter (that keep track of the minimum
                                    //number of space with 1 in consecutive form) is different to 0 (row not explored) and minSpace
                                    //(minimum number of consecutive space in the visited row) is the same to don't found space that
                                    //aren't a multiple of a row. 
                                    if (counterWidth >= minZoneWidth && minZoneWidth != 0)
                                        break;
                                    minZoneWidth = counterWidth;
                                    break;
                                }
                                else
                                {
                                    counterWidth++;
                                }
                            }
                        }
                    }

                    //First we check if its smaller than the max combination that we have founded, in the end it will define
                    //the minimum choice that we will have. if the zone is still 0 means that we didnt found a optimal
                    //zone to place the zone big, for the next functions.

                    cols = Mathf.Min(Mathf.Min(minZoneWidth,
                            cellHeight ),
                        length);

                    // The side is min(width, height, 5). A free block 3 rows tall and 4 columns
                    // wide gives 3 and a 3x3 template; 0 places nothing.
                    if (cols != 0)
                    {
                        //here we check what type of zone depending of its size (5, 4, 3, 2) and select a random list
                        //to instanciate the room.
                        if (cols != 0)
                        {
                            string[,] takenZone;
                            if (cols == 5)
                            {
                                takenZone = zoneList5x5[Random.Range(0, zoneList5x5.Count)];
                            }
                            else if (cols == 4)
                            {
                                takenZone = zoneList4x4[Random.Range(0, zoneList4x4.Count)];
                            }
                            else if (cols == 3)
                            {
                                takenZone = zoneList3x3[Random.Range(0, zoneList3x3.Count)];
                            }
                            else if (cols == 2)
                            {
                                takenZone = zoneList2x2[Random.Range(0, zoneList2x2.Count)];
                            }
                            else
                            {
                                // A side of 1 has no template list, so that single cell gets a
                                // random tile.
                                takenZone = null;
                            }

                            // Copies the template into the cols × cols block at (i, j) and clears
                            // those cells in visitedGrid, so later scan positions can't start a
                            // zone on them. Cells beyond a smaller template stay untouched.
                            counterHeight = 0;
                            for (int kx = i; kx < this.gridSizeZ; kx++)
                            {
                                counterWidth = 0;
                                for (int ky = j; ky < this.gridSizeX; ky++)
                                {
                                    if (counterWidth >= cols)
                                        break;
                                    if (takenZone == null)
                                    {
                                        this.currentLevelInfoToCreateFirstLayer[kx, ky] =
                                            floorOrDoorList[Random.Range(0,
                                                floorOrDoorList.Count)];
                                    }
                                    else
                                    {
                                        if (counterHeight < takenZone.GetLength(0) &&
                                            counterWidth < takenZone.GetLength(1))
                                        {
                                            this.currentLevelInfoToCreateFirstLayer[kx, ky] =
                                                takenZone[counterHeight, counterWidth];
                                            visitedGrid[kx, ky] = 0;
                                        }
                                    }

                                    counterWidth++;
                                }

                                counterHeight++;
                                if (counterHeight >= cols)
                                    break;
                            }
                        }

                        cols = 0;
                    }

                    // Resets the measurements before the next starting cell.
                    minZoneWidth = 0;
                    cellHeight = 0;
                }
            }
        }

        // "R" cells no zone covered, such as those in the last row or column, get a random tile
        // from the weighted list.
        for (int i = 0; i < this.gridSizeZ; i++)
        {
            for (int j = 0; j < this.gridSizeX; j++)
            {
                if (this.currentLevelInfoToCreateFirstLayer[i, j] == "R")
                {
                    this.currentLevelInfoToCreateFirstLayer[i, j] =
                        floorOrDoorList[Random.Range(0, floorOrDoorList.Count)];
                }
            }
        }
    }

    /// <summary>
    /// Acid uses the "planet_Earth" model; a Default biome matches no branch and receives no model.
    /// </summary>
    public override void Init(RunNode _myRunNode, RunManagerBehaviour _currentRunManagerBehaviour)
    {
        myRunNode = _myRunNode;
        currentRunManagerBehaviour = _currentRunManagerBehaviour;
        if (myBiomePlanet == RepresentationPool.BiomeType.Acid)
        {
            myRunNode.ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Earth"));
        } else if (myBiomePlanet == RepresentationPool.BiomeType.Desert)
        {
            myRunNode.ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Desert"));
        } else if(myBiomePlanet == RepresentationPool.BiomeType.Snow)
        {
            myRunNode.ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Ice"));
        }else if (myBiomePlanet == RepresentationPool.BiomeType.Lava)
        {
            myRunNode.ReceiveModel(RepresentationPool.instance.GetRunMapPlanetsRepresentation("planet_Lava"));
        }
    }

    public override void ShowInfo()
    {
        currentRunManagerBehaviour.currentRunUIManager.ShowInfoHoverCombat(this);
    }

    /// <summary>
    /// Returns a key string for each objective, or null for a value outside the enum.
    /// </summary>
    public string GetObjectiveName()
    {
        if (myObjective == ObjectiveType.DestroyAll)
        {
            return "objetive_Destroy";
        }
        if (myObjective == ObjectiveType.Defend)
        {
            return "objetive_Defend";
        }
        if (myObjective == ObjectiveType.DestroyObjective)
        {
            return "objetive_DestroyObj";
        }
        if (myObjective == ObjectiveType.Flee)
        {
            return "objetive_Flee";
        }
        if (myObjective == ObjectiveType.DestroyBoss)
        {
            return "objetive_Boss";
        }
        return null;
    }

    /// <summary>
    /// Acid reports the grass key, matching how grassProbability feeds Acid in TryDecideBiome.
    /// </summary>
    public string GetBiomeDescription()
    {
        if (myBiomePlanet == RepresentationPool.BiomeType.Acid)
        {
            return "biome_Grass";
        }
        if (myBiomePlanet == RepresentationPool.BiomeType.Desert)
        {
            return "biome_Desert";
        }
        if (myBiomePlanet == RepresentationPool.BiomeType.Snow)
        {
            return "biome_Snow";
        }
        if (myBiomePlanet == RepresentationPool.BiomeType.Lava)
        {
            return "biome_Lava";
        }
        return null;
    }


    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so currentRunManagerBehaviour and its
    /// MyEntity can still be read after the Destroy calls in this method. The tutorial step is
    /// reported only when a tutorial manager exists.
    /// </summary>
    public override void StartNodeFunctionality()
    {
        GameObject.Destroy(currentRunManagerBehaviour.currentRunUIManager.gameObject);
        
        TemporalSingleton<MasterController>.Instance.tutorialManager?.
            ProgressInActiveTutorialObjective("enterPlanet_ID", 1);
        GameObject.Destroy(currentRunManagerBehaviour.gameObject);
        GameObject.Destroy(currentRunManagerBehaviour.currentRunCamera.gameObject);
        GameObject.Instantiate(RepresentationPool.instance.prefab_LevelInitializator,
            TemporalSingleton<MasterController>.Instance.transform).GetComponent<LevelInitializator>().
            Init(currentRunManagerBehaviour.MyEntity.currentMechasInRun,
            currentRunManagerBehaviour.MyEntity.currentNodeEntity,
            currentRunManagerBehaviour.MyEntity.currentActMapGeneratorEntity.currentSettingsAct);
    }
}
