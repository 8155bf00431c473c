/*
 * Runs the cutscene that introduces one or two bosses before the player places mechas, and is one
 * state of the level's state machine. The constructor picks one of three intro variants from the
 * boss list. OnEnter picks a boss track at random and builds one command list that StartBossIntro
 * hands to the level entity's execute queue, so the cutscene plays out after this method returns.
 * The black bars created for the cutscene are shared between StartBossIntro and OnExit, which
 * removes them if the queued destroy command has not already done so. TryChange is the only way
 * out, and it accepts just two target IDs.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Modules;

using Characters.Mechas;
using Characters.Enemies;


public class LevelBossIntroState : CompoState
{
    LevelManager myLevelManager;
    /// <summary>
    /// Private copy of the list passed to the constructor, so later changes to the caller's list do
    /// not change which bosses this intro drives.
    /// </summary>
    List<BossBehaviour> currentBossesList;

    /// <summary>
    /// Black-bar overlay spawned for the cutscene; it stays null until StartBossIntro runs.
    /// </summary>
    GameObject blackBars;
    public BossIntro currentBossIntro;

    #region Constructor and basic functions
    /// <summary>
    /// Boss2 is used for any multi-boss list, not only for the second boss.
    /// </summary>
    public enum BossIntro { Boss1, Boss2, Boss3}

    public LevelBossIntroState(int id, LevelManager newLevelManager, List<BossBehaviour> _bossBehaviourList) : base(id)
    {
        myLevelManager = newLevelManager;
        currentBossesList = new List<BossBehaviour>(_bossBehaviourList);
        // Variant choice: more than one boss gives Boss2; a single boss whose AI logic is
        // EnemyLogicBoss3 gives Boss3; any other single boss gives Boss1. An empty list fails on
        // the [0] access, so at least one boss is required.
        if (currentBossesList.Count > 1)
        {
            currentBossIntro = BossIntro.Boss2;
        }
        else if(currentBossesList[0].myEnemyEntity.myLogicAi is EnemyLogicBoss3)
        {
            currentBossIntro = BossIntro.Boss3;
        }
        else
        {
            currentBossIntro = BossIntro.Boss1;
        }
    }

    public override void OnEnter()
    {
        // The int overload of Random.Range excludes the upper bound, so it returns 0 or 1 and each
        // track has an even chance.
        if( UnityEngine.Random.Range(0,2) > 0 )
        {
            SoundManager.Instance.PlayLoopedBackgroundMusic("msc_Boss1");
        }
        else
        {
            SoundManager.Instance.PlayLoopedBackgroundMusic("msc_Boss2");
        }
        

        StartBossIntro();
    }

    /// <summary>
    /// Only builds and queues the command list; nothing in it runs until the level entity's queue
    /// reaches it. Every variant pans back to listWithPossiblePlayersSpawns[0], so the level needs
    /// at least one player spawn.
    /// </summary>
    private void StartBossIntro()
    {
        var currentCamera = myLevelManager.currentLevelReferences.currentCameraBehaviour;
        var currentTileManagerEntity = myLevelManager.currentLevelReferences.currentTileManager.myEntity;

        List<Command> commandList = new List<Command>();

        // The bars are parented to the UI manager's transform so they draw with the level UI.
        blackBars = GameObject.Instantiate(RepresentationPool.instance.prefab_BlackBars, myLevelManager.currentLevelReferences.currentUIManager.transform);


        if (currentBossIntro == BossIntro.Boss1)
        {
            // StartEmptyState is called right away, not queued, so the boss is out of its normal
            // behaviour before any cutscene command runs.
            currentBossesList[0].StartEmptyState();

            // The boss is hidden before the camera starts following it and shown again afterwards,
            // so it appears only with its spawn animation.
            commandList.Add(new SetActiveCommand(0, currentBossesList[0], false));
            commandList.Add(new CommandStartCameraStateFollowingGameObject(1f, currentCamera, currentBossesList[0].gameObject, 2f));
            commandList.Add(new SetActiveCommand(0, currentBossesList[0], true));

            commandList.Add(new PlayAnimationCommand(0.5f, currentBossesList[0], "spawn"));


            commandList.Add(new CommandScreenShake(3.5f, 0.3f, 0.1f, 50, true, currentCamera));
            commandList.Add(new CommandScreenShake(2, 1, 0.15f, 100, true, currentCamera));


            // Only Boss1 has this extra wait before the camera pans back to the player spawn.
            commandList.Add(new CommandWait(2));
            commandList.Add(new CommandMoveCameraFromCurrentPosition(currentCamera, currentTileManagerEntity.listWithPossiblePlayersSpawns[0].myEntity.GetTileCoordinates(), currentCamera.velocityToSpawnerPan, currentCamera.defaultZoomTarget));
            commandList.Add(new CommandWait(0.5f));
        }
        else if ( currentBossIntro == BossIntro.Boss2 )
        {
            currentBossesList[0].StartEmptyState();
            currentBossesList[1].StartEmptyState();

            commandList.Add(new SetActiveCommand(0, currentBossesList[0], false));
            commandList.Add(new SetActiveCommand(0, currentBossesList[1], false));



            commandList.Add(new CommandStartCameraStateFollowingGameObject(1f, currentCamera, currentBossesList[0].gameObject, 2f));
            commandList.Add(new SetActiveCommand(0, currentBossesList[0], true));
            commandList.Add(new PlayAnimationCommand(0.5f, currentBossesList[0], "spawn"));
            // The second boss's spawn animation is queued before that boss is set active, the
            // reverse of the order used for the first boss.
            commandList.Add(new PlayAnimationCommand(0.5f, currentBossesList[1], "spawn"));
            commandList.Add(new SetActiveCommand(0, currentBossesList[1], true));




            commandList.Add(new CommandScreenShake(3.5f, 0.3f, 0.1f, 50, true, currentCamera));
            commandList.Add(new CommandScreenShake(2, 1, 0.15f, 100, true, currentCamera));


            commandList.Add(new CommandMoveCameraFromCurrentPosition(currentCamera, currentTileManagerEntity.listWithPossiblePlayersSpawns[0].myEntity.GetTileCoordinates(), currentCamera.velocityToSpawnerPan, currentCamera.defaultZoomTarget));
            commandList.Add(new CommandWait(0.5f));
        }
        else if(currentBossIntro == BossIntro.Boss3)
        {
            currentBossesList[0].StartEmptyState();

            commandList.Add(new SetActiveCommand(0, currentBossesList[0], false));
            commandList.Add(new CommandStartCameraStateFollowingGameObject(1f, currentCamera, currentBossesList[0].gameObject, 2f));
            commandList.Add(new SetActiveCommand(0, currentBossesList[0], true));

            commandList.Add(new PlayAnimationCommand(0.5f, currentBossesList[0], "spawn"));


            commandList.Add(new CommandScreenShake(3.5f, 0.3f, 0.1f, 50, true, currentCamera));
            commandList.Add(new CommandScreenShake(2, 1, 0.15f, 100, true, currentCamera));


            commandList.Add(new CommandMoveCameraFromCurrentPosition(currentCamera, currentTileManagerEntity.listWithPossiblePlayersSpawns[0].myEntity.GetTileCoordinates(), currentCamera.velocityToSpawnerPan, currentCamera.defaultZoomTarget));
            commandList.Add(new CommandWait(0.5f));
        }
        
        // All variants share this ending: camera back to player control, the placing-mechas step,
        // every boss put into idle, then the bars removed.
        commandList.Add(new CommandStartCameraStatePlayer(0, currentCamera));
        commandList.Add(new CommandStartPlayerPlacingMechas(0, myLevelManager));

        for (int i = 0; i < currentBossesList.Count; i++)
        {
            commandList.Add(new CommandStartCharacterIdleState(0, currentBossesList[i]));
        }

        // Queued last, so the bars stay on screen for the whole cutscene.
        commandList.Add(new CommandDestroyObject(0, blackBars));


        myLevelManager.MyEntity.AddCommandListToExecuteQueue(commandList);
    }
    #endregion

    public override void Execute()
    {
    }
    #region OnExit
    public override void OnExit()
    {
        // This exit work matches LevelInitialIntroState.OnExit apart from the tutorial step.
        myLevelManager.currentLevelReferences.currentUIManager.ActivateUIAfterCameraPan();

        myLevelManager.InitializeShowMechasToSpawn();

        // Unity's overloaded null check also treats an object already destroyed by the queued
        // command as null, so Destroy is not called twice.
        if (blackBars != null )
        {
            UnityEngine.GameObject.Destroy(blackBars);
        }
    }
    #endregion

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {
        // Only targets with myID 0 or 3 are accepted; this state runs its own OnExit and the new
        // state's OnEnter before returning it. Any other ID leaves this state active.
        if (newState.myID == 0 || newState.myID == 3)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
    #endregion
}
