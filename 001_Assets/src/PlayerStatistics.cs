using Backend;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Clase encargada de almacenar todas las estadisticas del jugador (que luego se guardaran)
/// Siempre que se quiera aumentar una estadistica o consultar una Añadir en esta clase y no acceder a la variable directamente
/// El protocolo de añadir un getter "#stats#TotalCombatsPlayed" lo lee la soluccion de MBS
/// Para calcular las estadisticas en función de otras
/// </summary>
[Serializable]
public class PlayerStatistics
{
    /// <summary>
    /// Indica si es la primera vez que el juegador se conecta
    /// </summary>
    public bool hasPlayedOnce;

    /// <summary>
    /// Indica si ha acabado su primera run
    /// </summary>
    public bool hasPlayedTheFirstRun;

    /// <summary>
    /// Indica si ha completado el juego al menos una vez
    /// </summary>
    public bool hasCompletedTheFullGameOnce;

    /// <summary>
    /// Numero de veces que ha comprado modulos en tiendas
    /// </summary>
    public int boughtModulesInStore;
    /// <summary>
    /// Numero de veces que ha aceptado un contrato
    /// </summary>
    public int acceptedContracts;
    /// <summary>
    /// Numero de veces que ha completado un contrato exitosamente
    /// </summary>
    public int completedContracts;

    /// <summary>
    /// Numero de veces que ha completado el primer acto del juego
    /// </summary>
    public int timesCompletedFirstAct;
    /// <summary>
    /// Numero de veces que ha completado el segundo acto del juego
    /// </summary>
    public int timesCompletedSecondAct;
    /// <summary>
    /// Numero de veces que ha completado el tercer acto del juego
    /// </summary>
    public int timesCompletedThirdAct;

    /// <summary>
    /// Nuemro de veces que ha matado al primer boss del juego
    /// </summary>
    public int timesKilledFirstBoss;
    /// <summary>
    /// Numero de veces que ha matado al segundo boss del juego
    /// </summary>
    public int timesKilledSecondBoss;
    /// <summary>
    /// Numero de veces que ha matado al tercer boss del juego
    /// </summary>
    public int timesKilledFinalBoss;

    /// <summary>
    /// Numero de veces que ha jugado una partida desde el principio
    /// </summary>
    public int runsPlayed;

    /// <summary>
    /// Numero de veces que ha sobrecalentado un mecha aliado
    /// </summary>
    public int timesOverheatedMechs;
    /// <summary>
    /// Numero de veces que ha enfriado un mecha aliado
    /// </summary>
    public int timesCoolingMechs;
    /// <summary>
    /// Numero de veces que ha sobrecalentado un mecha enemigo
    /// </summary>
    public int timesOverheatedEnemies;

    /// <summary>
    /// Numero de veces que se ha movido a una nueva casilla en los mapas
    /// </summary>
    public int tilesWalked;

    /// <summary>
    /// Numero de planetas de nieve completados
    /// </summary>
    public int icePlanetsCompleted;
    /// <summary>
    /// Numero de planetas de desierto completados
    /// </summary>
    public int desertPlanetsCompleted;
    /// <summary>
    /// Numero de planetas de acido completados
    /// </summary>
    public int acidPlanetsCompleted;

    /// <summary>
    /// Numero de combates de destruye todos los enemigos completados
    /// </summary>
    public int killAllCombatsCompleted;
    /// <summary>
    /// Numero de combates de destruye el o los objetivos completados
    /// </summary>
    public int destroyObjectivesCombatsCompleted;
    /// <summary>
    /// Numero de combates de protege el o los objetivos completados
    /// </summary>
    public int protectObjectivesCombatsCompleted;
    /// <summary>
    /// Numero de combates de huye del planeta completados
    /// </summary>
    public int fleeObjectivesCombatsCompleted;

    /// <summary>
    /// Nunmero de veces que ha equipado un nuevo modulo
    /// </summary>
    public int timesEquippedAModule;

    /// <summary>
    /// Numero de enemigos totales matados
    /// </summary>
    public int enemiesKilled;
    /// <summary>
    /// Numero de enemigos adyacentes matados en un único ataque
    /// </summary>
    public int adjacentEnemiesKilled;

    /// <summary>
    /// Tipos de enemigos que todavía no has matado
    /// </summary>
    public HashSet<string> nonKilledEnemiesTypes = new HashSet<string>
    { "rbt_ScorpionBase", "rbt_ScorpionAttract", "rbt_ScorpionWide", "rbt_TankShotBase", "rbt_TankShotArea", "rbt_TankShotPush", "rbt_ChargeLaser",
        "rbt_ChargeArea","rbt_ChargeFlameThrower","rbt_JetDash","rbt_JetBomber","rbt_JetKamikaze","rbt_SpiderHeal","rbt_SpiderHeatCold","rbt_SpiderRoot",
        "rbt_PlayerTurret", "rbt_EnemyBasicTurret", "rbt_EnemyFlamethrowerTurret", "rbt_EnemyMorterTurret"};

    /// <summary>
    /// Numero de creditos usados en modulos en la tienda
    /// </summary>
    public int creditsUsedInModulesInStore;
    /// <summary>
    /// Numero de creditos obtenidos tras los combates
    /// </summary>
    public int obtainedCredits;
    /// <summary>
    /// Numero de eventos completados
    /// </summary>
    public int completedEvents;
    /// <summary>
    /// Numero de veces que se curó el mecha en tienda
    /// </summary>
    public int healInStores;
    /// <summary>
    /// Cantidad de daño de calor bonus realizado con habilidades
    /// </summary>
    public int additionalHeatDamageDone;
    /// <summary>
    /// Cantidad de puntos de calor que se han quitado
    /// </summary>
    public int coolingDone;
    /// <summary>
    /// Veces que se ha matado a un npc
    /// </summary>

    public int warCrimesDone;

    /// <summary>
    /// Id del ultimo evento Isaac que ha ocurrido en la run
    /// </summary>
    public string lastIsaacEventID;

    /// <summary>
    /// This is the sum of the four completed-combat counters only. For example, 3 kill-all, 1
    /// destroy, 2 protect and 0 flee give 6.
    /// </summary>
    public int TotalCombatsPlayed
    {
        get { return killAllCombatsCompleted + destroyObjectivesCombatsCompleted + protectObjectivesCombatsCompleted + fleeObjectivesCombatsCompleted; }
    }

    private bool isTutorialRun
    {
        get
        {
            // With no tutorial manager entity this is false, so the counters do increment. It
            // reads the MasterController singleton on every call.
            return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.tutorialManagerEntity?.isTutorialRun ?? false;
        }
    }

    /// <summary>
    /// Serializa la estructura para poder guardarla y recrearla en otro momento
    /// </summary>
    /// <returns></returns>
    public SaveGameStruct_GeneralStats Serialize()
    {
        // The save struct holds an array. Its order follows HashSet enumeration and carries no
        // meaning.
        string[] nonKilledEnemies = new string[nonKilledEnemiesTypes.Count];
        int i = 0;
        foreach(string nonKilledEnemy in nonKilledEnemiesTypes)
        {
            nonKilledEnemies[i++] = nonKilledEnemy;
        }

        // Saves written here are always marked valid.
        return new SaveGameStruct_GeneralStats
        {
            IsValid = true,
            hasPlayedOnce = hasPlayedOnce,
            hasPlayedTheFirstRun = hasPlayedTheFirstRun,
            hasCompletedTheFullGameOnce = hasCompletedTheFullGameOnce,

            boughtModulesInStore = boughtModulesInStore,
            acceptedContracts = acceptedContracts,
            completedContracts = completedContracts,

            timesCompletedFistAct = timesCompletedFirstAct,
            timesCompletedSecondAct = timesCompletedSecondAct,
            timesCompletedThirdAct = timesCompletedThirdAct,

            timesKilledFirstBoss = timesKilledFirstBoss,
            timesKilledSecondBoss = timesKilledSecondBoss,
            timesKilledFinalBoss = timesKilledFinalBoss,

            runsPlayed = runsPlayed,

            timesOverheatedMechs = timesOverheatedMechs,
            timesCoolingMechs = timesCoolingMechs,
            timesOverheatedEnemies = timesOverheatedEnemies,

            tilesWalked = tilesWalked,

            icePlanetsCompleted = icePlanetsCompleted,
            desertPlanetsCompleted = desertPlanetsCompleted,
            acidPlanetsCompleted = acidPlanetsCompleted,

            killAllCombatsCompleted = killAllCombatsCompleted,
            destroyObjectivesCombatsCompleted = destroyObjectivesCombatsCompleted,
            protectObjectivesCombatsCompleted = protectObjectivesCombatsCompleted,
            fleeObjectivesCombatsCompleted = fleeObjectivesCombatsCompleted,

            timesEquippedAModule = timesEquippedAModule,

            enemiesKilled = enemiesKilled,
            adjacentEnemiesKilled = adjacentEnemiesKilled,
            nonKilledEnemiesTypes = nonKilledEnemies,

            creditsUsedInModulesInStore = creditsUsedInModulesInStore,
            obtainedCredits = obtainedCredits,
            completedEvents = completedEvents,
            healInStores = healInStores,
            additionalHeatDamageDone = additionalHeatDamageDone,
            coolingDone = coolingDone,
            warCrimesDone = warCrimesDone,
            lastIsaacEventID = lastIsaacEventID

        };
    }

    /// <summary>
    /// Deserializa la estructura de guardado y recupera los datos
    /// </summary>
    /// <param name="saveData"></param>
    public void Deserialize(SaveGameStruct_GeneralStats saveData)
    {
        // Every counter is overwritten from the save. Only the enemy type set can keep its current
        // contents.
        hasPlayedOnce = saveData.hasPlayedOnce;
        hasPlayedTheFirstRun = saveData.hasPlayedTheFirstRun;
        hasCompletedTheFullGameOnce = saveData.hasCompletedTheFullGameOnce;

        boughtModulesInStore = saveData.boughtModulesInStore;
        acceptedContracts = saveData.acceptedContracts;
        completedContracts = saveData.completedContracts;

        timesCompletedFirstAct = saveData.timesCompletedFistAct;
        timesCompletedSecondAct = saveData.timesCompletedSecondAct;
        timesCompletedThirdAct = saveData.timesCompletedThirdAct;

        timesKilledFirstBoss = saveData.timesKilledFirstBoss;
        timesKilledSecondBoss = saveData.timesKilledSecondBoss;
        timesKilledFinalBoss = saveData.timesKilledFinalBoss;

        runsPlayed = saveData.runsPlayed;

        timesOverheatedMechs = saveData.timesOverheatedMechs;
        timesCoolingMechs = saveData.timesCoolingMechs;
        timesOverheatedEnemies = saveData.timesOverheatedEnemies;

        tilesWalked = saveData.tilesWalked;

        icePlanetsCompleted = saveData.icePlanetsCompleted;
        desertPlanetsCompleted = saveData.desertPlanetsCompleted;
        acidPlanetsCompleted = saveData.acidPlanetsCompleted;

        killAllCombatsCompleted = saveData.killAllCombatsCompleted;
        destroyObjectivesCombatsCompleted = saveData.destroyObjectivesCombatsCompleted;
        protectObjectivesCombatsCompleted = saveData.protectObjectivesCombatsCompleted;
        fleeObjectivesCombatsCompleted = saveData.fleeObjectivesCombatsCompleted;

        timesEquippedAModule = saveData.timesEquippedAModule;

        enemiesKilled = saveData.enemiesKilled;
        adjacentEnemiesKilled = saveData.adjacentEnemiesKilled;

        // When the save holds no array, the default set of enemy types is kept. An empty array
        // clears the set, and duplicate ids collapse into one entry.
        if(saveData.nonKilledEnemiesTypes != null)
        {
            nonKilledEnemiesTypes.Clear();
            for (int i = 0; i < saveData.nonKilledEnemiesTypes.Length; i++)
            {
                nonKilledEnemiesTypes.Add(saveData.nonKilledEnemiesTypes[i]);
            }
        }

        creditsUsedInModulesInStore = saveData.creditsUsedInModulesInStore;
        obtainedCredits = saveData.obtainedCredits;
        completedEvents = saveData.completedEvents;
        healInStores = saveData.healInStores;
        additionalHeatDamageDone = saveData.additionalHeatDamageDone;
        coolingDone = saveData.coolingDone;
        warCrimesDone = saveData.warCrimesDone;
        lastIsaacEventID = saveData.lastIsaacEventID;
    }


    /// <summary>
    /// The pattern used below: counters only grow outside tutorial runs, but the achievement unlock
    /// is tried on every call, tutorial runs included.
    /// </summary>
    public void AddOneBoughtModuleInStore()
    {
        if (!isTutorialRun)
        {
            boughtModulesInStore++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_buyModule_ID");
    }

    public void AddOneAcceptedContract()
    {
        if (!isTutorialRun)
        {
            acceptedContracts++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_acceptContract_ID");
    }

    public void AddOneCompletedContract()
    {
        if (!isTutorialRun)
        {
            completedContracts++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_completeContract_ID");
    }

    public void AddOneTimeCompletedFirstAct()
    {
        if (!isTutorialRun)
        {
            timesCompletedFirstAct++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_completeFirstAct_ID");
    }

    public void AddOneTimeCompletedSecondAct()
    {
        if (!isTutorialRun)
        {
            timesCompletedSecondAct++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_completeSecondAct_ID");
    }

    public void AddOneTimeCompletedThirdAct()
    {
        if (!isTutorialRun)
        {
            timesCompletedThirdAct++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_completeThirdAct_ID");
    }

    public void AddOneTimeKilledFirstBoss()
    {
        if (!isTutorialRun)
        {
            timesKilledFirstBoss++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_killFirstBoss_ID");
    }

    /// <summary>
    /// These only try to unlock an achievement. No counter is kept for them.
    /// </summary>
    public void TryToUnlockKillFirstBossNoDeaths() 
    {
        IgnitedSteelAchievements.TryToUnlock("ach_killFirstBossNoDeaths_ID");
    }
    public void TryToUnlockKillSecondBossNoDeaths() 
    {
        IgnitedSteelAchievements.TryToUnlock("ach_killSecondBossNoDeaths_ID");
    }

    public void AddOneTimeKilledSecondBoss()
    {
        if (!isTutorialRun)
        {
            timesKilledSecondBoss++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_killSecondBoss_ID");
    }

    public void AddOneTimeKilledFinalBoss()
    {
        if (!isTutorialRun)
        {
            timesKilledFinalBoss++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_killFinalBoss_ID");
    }

    /// <summary>
    /// Same pattern as the others; the pre-increment has the same effect here.
    /// </summary>
    public void AddOneRunPlayed()
    {
        if (!isTutorialRun)
        {
            ++runsPlayed;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_play5Runs_ID");
    }

    public void AddOneMechOverheated()
    {
        if (!isTutorialRun)
        {
            timesOverheatedMechs++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_overheatMechs_ID");
    }

    public void AddOneCoolAction()
    {
        if (!isTutorialRun)
        {
            timesCoolingMechs++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_coolDown_ID");
    }

    public void AddOneEnemyOverheated()
    {
        if (!isTutorialRun)
        {
            timesOverheatedEnemies++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_overheatEnemies_ID");
    }

    /// <summary>
    /// This adds the given count, not one. For example, a move of 3 tiles passes 3 and adds 3.
    /// </summary>
    public void AddOneTileWalked(int _tilesWalked)
    {
        if (!isTutorialRun)
        {
            tilesWalked += _tilesWalked;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_walkTiles_ID");
    }

    /// <summary>
    /// The planet counters try no achievement unlock.
    /// </summary>
    public void AddOneSnowPlanetCompleted()
    {
        if (!isTutorialRun)
        {
            icePlanetsCompleted++;
        }
    }
    public void AddOneAcidPlanetCompleted()
    {
        if (!isTutorialRun)
        {
            acidPlanetsCompleted++;
        }
    }
    public void AddOneDesertPlanetCompleted()
    {
        if (!isTutorialRun)
        {
            desertPlanetsCompleted++;
        }
    }

    /// <summary>
    /// These four counters feed TotalCombatsPlayed. None of them tries an achievement unlock.
    /// </summary>
    public void AddOneKillAllCombatCompleted()
    {
        if (!isTutorialRun)
        {
            killAllCombatsCompleted++;
        }
    }
    public void AddOneDestroyObjectiveCombatCompleted()
    {
        if (!isTutorialRun)
        {
            destroyObjectivesCombatsCompleted++;
        }
    }
    public void AddOneProtectObjectivesCombatCompleted()
    {
        if (!isTutorialRun)
        {
            protectObjectivesCombatsCompleted++;
        }
    }
    public void AddOneFleeObjectiveCombatCompleted()
    {
        if (!isTutorialRun)
        {
            fleeObjectivesCombatsCompleted++;
        }
    }

    /// <summary>
    /// No achievement unlock is tried here.
    /// </summary>
    public void AddOneTimeEquippedModule()
    {
        if (!isTutorialRun)
        {
            timesEquippedAModule++;
        }
    }

    /// <summary>
    /// Only ids present in nonKilledEnemiesTypes are removed, and never during a tutorial run. Any
    /// other id still counts toward enemiesKilled outside tutorial runs.
    /// </summary>
    public void AddOneEnemyKill(string id)
    {
        if (!isTutorialRun)
        {
            enemiesKilled++;
        }
        if (!isTutorialRun && nonKilledEnemiesTypes.Contains(id))
        {
            nonKilledEnemiesTypes.Remove(id);
        }

        // All three kill achievements are tried on every kill, whatever the id.
        IgnitedSteelAchievements.TryToUnlock("ach_kill100_ID");
        IgnitedSteelAchievements.TryToUnlock("ach_kill500_ID");
        IgnitedSteelAchievements.TryToUnlock("ach_killAllEnemiesOnce_ID");
    }

    /// <summary>
    /// Each call adds one. Both adjacent-kill achievements are tried on every call.
    /// </summary>
    public void AddOneAdjacentEnemyKill()
    {
        if (!isTutorialRun)
        {
            adjacentEnemiesKilled++;
        }

        IgnitedSteelAchievements.TryToUnlock("ach_adjacentEnemiesSmall_ID");
        IgnitedSteelAchievements.TryToUnlock("ach_adjacentEnemiesBig_ID");
    }

    /// <summary>
    /// The quantity is added as given, with no sign or range check.
    /// </summary>
    public void AddCreditsUsedInModulesInStore(int quantity)
    {
        if (!isTutorialRun)
        {
            creditsUsedInModulesInStore += quantity;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_Use30000CreditsStore_ID");
    }

    public void AddObtainedCredits(int quantity)
    {
        if (!isTutorialRun)
        {
            obtainedCredits += quantity;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_100000Credits_ID");
    }

    public void AddOneCompletedEvent()
    {
        if (!isTutorialRun)
        {
            completedEvents++;
        }

        IgnitedSteelAchievements.TryToUnlock("ach_50Events_ID");
    }
    public void AddAdditionalHeatDamageDone(int quantity)
    {
        if (!isTutorialRun)
        {
            additionalHeatDamageDone += quantity;
        }

        IgnitedSteelAchievements.TryToUnlock("ach_30000HeatDamage_ID");
    }
    public void AddCoolingDone(int quantity)
    {
        if (!isTutorialRun)
        {
            coolingDone += quantity;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_cool40000_ID");
    }

    /// <summary>
    /// Destroyed cities are counted into warCrimesDone. There is no separate city counter.
    /// </summary>
    public void AddOneCityDestroyed()
    {
        if (!isTutorialRun)
        {
            warCrimesDone++;
        }
        IgnitedSteelAchievements.TryToUnlock("ach_destroy100Cities_ID");
    }
}
