/*
 * Holds the mutable state of one battle for LevelManager: the current state, waiting and placed
 * mechas, end conditions, placement preview objects, stats, objectives, tiles to flee and
 * spawners. It owns two command pipelines, execute and preview. Each is a linked list used as a
 * queue, appended at the back or pushed at the front, plus a list of commands already handled.
 * LevelManager pops from the front each frame, records popped commands in the history lists and
 * keeps the delay of the last one in the waiting-time fields.
 */
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerEntity
{
    #region Commands to Execute
    /// <summary>
    /// The front entry is the next command to run; the getter exposes the live list.
    /// </summary>
    public LinkedList<Command> waitingToExecuteLevelCommandsLinkedList { get; private set; }

    /// <summary>
    /// Grows by one for every command LevelManager executes, in execution order.
    /// </summary>
    List<Command> executedCommands;
    #endregion

    #region Commands to Preview
    LinkedList<Command> waitingToPrewiewLevelCommandsLinkedList;
    List<Command> previewedCommands;
    #endregion

    public CompoState actualLevelState;

    public List<MechaBehaviour> activeMechasInLevel;

    public List<MechaEntity> mechasToAddAtStart;

    public List<LevelEndCondition> currentLevelEndConditions;

    public GameObject shadowOfNextMech;
    public GameObject lastUnit;

    /// <summary>
    /// When false, LevelManager advances neither queue; ShowEndGamePanel sets it false.
    /// </summary>
    public bool executeCommandLoop;
    /// <summary>
    /// Delay after the last executed command before the next batch may start; it is copied from
    /// that command's executeTime.
    /// </summary>
    public float currentExecuteCommandWaitingTime;
    public float currentPreviewCommandWaitingTime;
    public PlayerLevelStatistics levelStats;

    public List<TileElementBehaviourDamageable> levelObjectives;

    public List<TileBehaviour> tilesToFlee;

    public List<TileElementBehaviourSpawner> spawnersInLevel;

    /// <summary>
    /// Sets only executeCommandLoop; unlike the public constructor, it leaves the queues, lists and
    /// stats null.
    /// </summary>
    private LevelManagerEntity()
    {
        this.executeCommandLoop = true;
    }

    #region Constructors of main entity 
    public LevelManagerEntity(List<MechaEntity> mechasToAdd)
    {
        //Inicializacion de la lista de comandos a ejecutar
        this.waitingToExecuteLevelCommandsLinkedList = new LinkedList<Command>();
        this.executedCommands = new List<Command>();

        //Inicializacion de la lista de comandos a preview
        this.waitingToPrewiewLevelCommandsLinkedList = new LinkedList<Command>();
        this.previewedCommands = new List<Command>();

        // Copied, so placing and removing mechas leaves the caller's list unchanged.
        this.mechasToAddAtStart = new List<MechaEntity>(mechasToAdd);

        this.activeMechasInLevel = new List<MechaBehaviour>();

        this.currentLevelEndConditions = new List<LevelEndCondition>();
        this.executeCommandLoop = true;

        levelStats = new PlayerLevelStatistics();

        levelObjectives = new List<TileElementBehaviourDamageable>();
        tilesToFlee = new List<TileBehaviour>();

        this.spawnersInLevel = new List<TileElementBehaviourSpawner>();

    }
    #endregion

    #region Execute Command List Stack Methods
    public void AddCommandToExectuteQueue(Command commandToEnqueue)
    {
        this.waitingToExecuteLevelCommandsLinkedList.AddLast(commandToEnqueue);
    }

    /// <summary>
    /// Makes the command the next to run, ahead of everything already queued.
    /// </summary>
    public void AddCommandToExecuteQueueAtStart(Command commandToEnqueue)
    {
        this.waitingToExecuteLevelCommandsLinkedList.AddFirst(commandToEnqueue);
    }

    public void AddCommandListToExecuteQueue(List<Command> commandsInListToEnqueue)
    {
        if (commandsInListToEnqueue.Count > 0)
        {
            for (int i = 0; i < commandsInListToEnqueue.Count; i++)
            {
                this.waitingToExecuteLevelCommandsLinkedList.AddLast(commandsInListToEnqueue[i]);
            }
        }
    }

    /// <summary>
    /// Reverses the caller's list in place, then pushes each item to the front, so the queue begins
    /// in the list's original order. For example, [A,B,C] becomes [C,B,A]; AddFirst C, then B, then
    /// A leaves A,B,C ahead of the old queue, and the caller's list stays reversed.
    /// </summary>
    public void AddCommandListToExecuteQueueAtStart(List<Command> commandsInListToEnqueue)
    {
        commandsInListToEnqueue.Reverse();

        if (commandsInListToEnqueue.Count > 0)
        {
            for (int i = 0; i < commandsInListToEnqueue.Count; i++)
            {
                this.waitingToExecuteLevelCommandsLinkedList.AddFirst(commandsInListToEnqueue[i]);
            }
        }
    }

    public int CommandsInExecuteQueueCount()
    {
        return this.waitingToExecuteLevelCommandsLinkedList.Count;
    }

    /// <summary>
    /// Pops the front. The queue must not be empty, because First is null then and reading Value
    /// throws; LevelManager checks the count first.
    /// </summary>
    public Command GetCommandToExecute()
    {
        Command firstCommandInStack = this.waitingToExecuteLevelCommandsLinkedList.First.Value;
        this.waitingToExecuteLevelCommandsLinkedList.RemoveFirst();
        return firstCommandInStack;
    }

    public void AddCommandToExecutedList(Command newExecutedCommand)
    {
        this.executedCommands.Add(newExecutedCommand);
    }

    #endregion

    #region Preview Command List Stack Methods
    public void AddCommandToPreviewQueue(Command commandToEnqueue)
    {
        this.waitingToPrewiewLevelCommandsLinkedList.AddLast(commandToEnqueue);
    }
    public void AddCommandToPreviewQueueAtStart(Command commandToEnqueue)
    {
        this.waitingToPrewiewLevelCommandsLinkedList.AddFirst(commandToEnqueue);
    }

    public void AddCommandListToPreviewQueue(List<Command> commandsInListToEnqueue)
    {
        if (commandsInListToEnqueue.Count > 0)
        {
            for (int i = 0; i < commandsInListToEnqueue.Count; i++)
            {
                this.waitingToPrewiewLevelCommandsLinkedList.AddLast(commandsInListToEnqueue[i]);
            }
        }
    }

    /// <summary>
    /// Same reversal and front insertion as the execute variant, including leaving the caller's
    /// list reversed.
    /// </summary>
    public void AddCommandListToPreviewQueueAtStart(List<Command> commandsInListToEnqueue)
    {
        commandsInListToEnqueue.Reverse();

        if (commandsInListToEnqueue.Count > 0)
        {
            for (int i = 0; i < commandsInListToEnqueue.Count; i++)
            {
                this.waitingToPrewiewLevelCommandsLinkedList.AddFirst(commandsInListToEnqueue[i]);
            }
        }
    }

    public int CommandsInPreviewQueueCount()
    {
        return this.waitingToPrewiewLevelCommandsLinkedList.Count;
    }

    /// <summary>
    /// Same rule as GetCommandToExecute: call it only when the preview count is above zero.
    /// </summary>
    public Command GetCommandToPreview()
    {
        Command firstCommandInStack = this.waitingToPrewiewLevelCommandsLinkedList.First.Value;
        this.waitingToPrewiewLevelCommandsLinkedList.RemoveFirst();

        return firstCommandInStack;
    }

    /// <summary>
    /// Drops pending previews only; the previewed history and the execute queue are untouched.
    /// </summary>
    public void ClearCommandsToPreview()
    {
        this.waitingToPrewiewLevelCommandsLinkedList.Clear();
    }

    public void AddCommandToPreviewedList(Command newExecutedCommand)
    {
        this.previewedCommands.Add(newExecutedCommand);
    }
    #endregion

    /// <summary>
    /// Passed to the UI turn counter in LevelManager.Init.
    /// </summary>
    public int playerExecutedTurns;

    public bool isBossDead;
}
