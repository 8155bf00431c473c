/*
 * Tracks the player's statistics for one level. Several updates are also mirrored into the current
 * run's statistics and the global player statistics, reached through MasterController. Kills are
 * counted per enemy type in both a level dictionary and a run dictionary of EnemyDeadInLevelInfo
 * entries, each created on the first kill. Two achievements are checked here. One fires when three
 * distinct mechas are in the overheated set. The other fires when a "mod_Shotgun" attack hits a
 * unit that the previous "mod_SteelAttractor" attack also hit. Fields marked XmlIgnore stay out of
 * XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Modules;
using UnityEngine;
using Backend;

public class PlayerLevelStatistics
{
    [XmlIgnore]
    public HashSet<Characters.CharacterBehaviour> overheatedMechasThreeTurns = new HashSet<Characters.CharacterBehaviour>();
    [XmlIgnore]
    private HashSet<Characters.CharacterBehaviour> unitsAttackedLastAttack = new HashSet<Characters.CharacterBehaviour>();
    [XmlIgnore]
    public Dictionary<string, EnemyDeadInLevelInfo> deadEnemiesInLevel = new Dictionary<string, EnemyDeadInLevelInfo>();

    public int turnsUsed;
    public int enemiesKilled;
    public string levelID;
    public float timeInCombat;
    public int currencyObtainedInLevel;
    public bool hasLostInLevel;
    public int buildingsDestroyed;
    public int attacksDone;
    [XmlIgnore]
    public AttackModuleEntity lastAttack = null;

    public void AddOneTurn()
    {
        this.turnsUsed++;
        // Each turn also counts towards the run's total.
        MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOnePlayerTurn();
    }

    public void AddOneEnemyKilled(string enemyTypeID)
    {
        this.enemiesKilled++;
        MasterController.Instance.MyMasterControllerEntity.playerStatistics.AddOneEnemyKill(enemyTypeID);
        MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneEnemyKilled();

        //aada el enemigo a la lista de muertos temporales
        if (deadEnemiesInLevel.ContainsKey(enemyTypeID))
        {
            deadEnemiesInLevel[enemyTypeID].AddDeadEnemyNumber(1);
        }
        else
            deadEnemiesInLevel.Add(enemyTypeID, new EnemyDeadInLevelInfo(enemyTypeID, 1));

        //aada el enemigo a la lista de muertos de la partida
        PlayerRunStatistics runStats = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics;

        if (runStats.deadEnemiesInRun.ContainsKey(enemyTypeID))
        {
            runStats.deadEnemiesInRun[enemyTypeID].AddDeadEnemyNumber(1);
        }
        else
            runStats.deadEnemiesInRun.Add(enemyTypeID, new EnemyDeadInLevelInfo(enemyTypeID, 1));
    }

    public void AddOneAdjacentEnemyKilled()
    {
        MasterController.Instance.MyMasterControllerEntity.playerStatistics.AddOneAdjacentEnemyKill();
    }

    public void SetSevelID(string _levelID)
    {
        this.levelID = _levelID;
    }
    public void UpdateTimeInCombat()
    {
        // Adds this frame's delta time and forwards to the run statistics. Calling it once per
        // frame during combat therefore accumulates seconds of combat time.
        this.timeInCombat += Time.deltaTime;
        MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.UpdateTimeInCombat();
    }
    public void SetCurrencyObtainedInCombat(int quantity)
    {
        this.currencyObtainedInLevel = quantity;
    }
    public void SetHasLostInLevel(bool _hasLostInLevel)
    {
        this.hasLostInLevel = _hasLostInLevel;
    }

    public void AddOneAttackDone()
    {
        this.attacksDone += 1;
    }

    public void AddOneMechaOverheatedThreeTurns(Characters.CharacterBehaviour characterBehaviourToAdd)
    {
        // The set ignores repeats, so a mecha reported on several turns counts only once.
        if (this.overheatedMechasThreeTurns.Contains(characterBehaviourToAdd) == false)
        {
            this.overheatedMechasThreeTurns.Add(characterBehaviourToAdd);
        }
        // The unlock is attempted on every call while three or more mechas are in the set, not
        // just the first time.
        if (this.overheatedMechasThreeTurns.Count >= 3)
        {
            Backend.IgnitedSteelAchievements.TryToUnlock("ach_allMechsOverheated_ID");
        }
    }
    public void RemoveOneMechaOverheatedThreeTurns(Characters.CharacterBehaviour characterBehaviourToRemove)
    {
        // Removing a mecha that is not in the set does nothing.
        this.overheatedMechasThreeTurns.Remove(characterBehaviourToRemove);
    }

    public void SetLastAttack(AttackModuleEntity _newModule, List<TileBehaviour> _attackedTiles)
    {
        HashSet<Characters.CharacterBehaviour> attackedUnits = new HashSet<Characters.CharacterBehaviour>();
        // Null tiles and tiles without a character are skipped. The HashSet merges a unit struck
        // on several tiles into one entry.
        for (int i = 0; i < _attackedTiles.Count; i++)
        {
            if (_attackedTiles[i] != null && _attackedTiles[i].myEntity.CharacterInTile != null)
            { attackedUnits.Add(_attackedTiles[i].myEntity.CharacterInTile); }
        }

        foreach (Characters.CharacterBehaviour unit in attackedUnits)
        {  
            // On the first attack lastAttack is null, so nothing is checked. After that, one unit
            // hit by both a steel attractor attack and the following shotgun attack is enough, and
            // the loop stops at the first match.
            if(this.lastAttack != null && unitsAttackedLastAttack.Contains(unit) && lastAttack.ID == "mod_SteelAttractor" && _newModule.ID == "mod_Shotgun")
            {
                Backend.IgnitedSteelAchievements.TryToUnlock("ach_shotgunAttract_ID");
                break;
            }
        }
        // A copy of this attack's units replaces the previous set, so only the immediately
        // preceding attack is ever compared.
        this.unitsAttackedLastAttack = new HashSet<Characters.CharacterBehaviour>(attackedUnits);
        this.lastAttack = _newModule;
    }

    public void AddOneBuildingDestroyed()
    {
        this.buildingsDestroyed++;
        MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneBuildingDestroyed();
        MasterController.Instance.MyMasterControllerEntity.playerStatistics.AddOneCityDestroyed();
    }
}

/// <summary>
/// Death count for one enemy type, used by both the level and run dictionaries and converted to and
/// from its save struct.
/// </summary>
public class EnemyDeadInLevelInfo
{
    public string enemyDeadTypeID;
    public int deadCount;

    public EnemyDeadInLevelInfo(string _enemyDeadTypeID, int _deadCount)
    {
        enemyDeadTypeID = _enemyDeadTypeID;
        deadCount = _deadCount;
    }

    public EnemyDeadInLevelInfo(SaveGameStruct_EnemyDeadInLevelInfo saveData)
    {
        enemyDeadTypeID = saveData.EnemyDeadTypeID;
        deadCount = saveData.DeadCount;
    }

    public SaveGameStruct_EnemyDeadInLevelInfo Serialize()
    {
        return new SaveGameStruct_EnemyDeadInLevelInfo
        {
            EnemyDeadTypeID = enemyDeadTypeID,
            DeadCount = deadCount
        };
    }

    public void AddDeadEnemyNumber(int numberToAdd)
    {
        deadCount += numberToAdd;
    }
}
