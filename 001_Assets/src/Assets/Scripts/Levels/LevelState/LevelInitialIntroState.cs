/*
 * Plays the opening of a level: it may start the next combat track, and it may run a camera pan
 * across the map that ends on the first player spawn. CameraPan works out start and end points
 * with CalculateStartAndEndCameraPositionPan, places the camera, then queues the moves, the switch
 * to player camera control and the placing-mechas step on the level entity. The fields hold the
 * camera, tile manager and pan points shared by these methods. OnExit restores the UI, sets up the
 * mechas to place, clears the black bars and gives any tutorial manager the chance to start its
 * next act.
 */
using System.Collections.Generic;

using UnityEngine;
using Modules;

using Characters.Mechas;
using Characters.Enemies;


public class LevelInitialIntroState : CompoState
{
    LevelManager myLevelManager;

    GameObject blackBars;
    bool shouldDoCameraPan;
    bool playNextCombatMusic;
    CameraBehaviour currentCamera;
    TileManagerEntity currentTileManagerEntity;
    Vector3 initialCameraPosition;
    Vector2Int finalPosition;

    #region Constructor and basic functions

    public LevelInitialIntroState(int id, LevelManager newLevelManager, bool _shouldDoCameraPan, bool _PlayNextCombatMusic) : base(id)
    {
        myLevelManager = newLevelManager;
        // With this flag false, OnEnter queues nothing, so this state does not itself start the
        // player camera or the placing step.
        shouldDoCameraPan = _shouldDoCameraPan;
        playNextCombatMusic = _PlayNextCombatMusic;
    }


    public override void OnEnter()
    {
        if (playNextCombatMusic)
        {
            // The music runs as a coroutine on the LevelManager with a 0 second argument.
            myLevelManager.StartCoroutine(SoundManager.Instance.PlayNextCombatMusic(0f));
        }
        
        

        if (shouldDoCameraPan)
        {
            CameraPan();
        }
    }
    #endregion

    private void CameraPan()
    {
        currentCamera = myLevelManager.currentLevelReferences.currentCameraBehaviour;
        currentTileManagerEntity = myLevelManager.currentLevelReferences.currentTileManager.myEntity;


        // Must run before the two lines below, which read initialCameraPosition.
        CalculateStartAndEndCameraPositionPan();
        // The camera target is set directly before anything is queued, so the pan starts from the
        // computed point.
        currentCamera.SetCameraTargetPosition(initialCameraPosition);
        currentCamera.MyCameraEntity.zoomTarget = currentCamera.zoomWhileInitialCameraPan;



        blackBars = GameObject.Instantiate(RepresentationPool.instance.prefab_BlackBars, myLevelManager.currentLevelReferences.currentUIManager.transform);
        List<Command> commandList = new List<Command>();
        commandList.Add(new CommandWait(1));
        commandList.Add(new CommandMoveCameraFromCurrentPosition(currentCamera, finalPosition, currentCamera.velocityWhileInitialCameraPan, currentCamera.zoomWhileInitialCameraPan));
        commandList.Add(new CommandWait(0.3f));
        // After the sweep, the camera goes to the first player spawn at the normal pan speed and
        // zoom, so the level needs at least one spawn.
        commandList.Add(new CommandMoveCameraFromCurrentPosition(currentCamera, currentTileManagerEntity.listWithPossiblePlayersSpawns[0].myEntity.GetTileCoordinates(), currentCamera.velocityToSpawnerPan, currentCamera.defaultZoomTarget));
        commandList.Add(new CommandWait(0.5f));
        commandList.Add(new CommandStartCameraStatePlayer(0, currentCamera));
        commandList.Add(new CommandStartPlayerPlacingMechas(0, myLevelManager));
        commandList.Add(new CommandDestroyObject(0, blackBars));
        // Triggered at once, not queued, so the bars play their Open animation while the queued
        // pan runs. The prefab must have an Animator, or GetComponent returns null and this line
        // throws.
        blackBars.GetComponent<Animator>().SetTrigger("Open");

        myLevelManager.MyEntity.AddCommandListToExecuteQueue(commandList);
    }

    /// <summary>
    /// Default pan: from the grid tile offsetTilesToFocus in from the start of dimension 0 and from
    /// the end of dimension 1, to the mirror corner. For a 20x12 grid with offset 2, the start is
    /// tile [2, 9] and the end is tile [17, 2].
    /// </summary>
    private void CalculateStartAndEndCameraPositionPan()
    {
        initialCameraPosition = currentTileManagerEntity.tileGridBehaviour2DArray[currentCamera.offsetTilesToFocus, currentTileManagerEntity.tileGridBehaviour2DArray.GetLength(1) - (currentCamera.offsetTilesToFocus + 1)].myEntity.GetTileCoordinatesInVector3();
        LevelLayout levelLayout = myLevelManager.currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate;
        // A non-zero height fog offset replaces the start with (0, 0, specificMapBorders.x +
        // heightOffsetFogStartingPoint.y); the side offset is checked only when the height offset
        // is zero.
        if(levelLayout.heightOffsetFogStartingPoint.x != 0 || levelLayout.heightOffsetFogStartingPoint.y != 0)
        {
            initialCameraPosition = new Vector3(0, 0, levelLayout.specificMapBorders.x + levelLayout.heightOffsetFogStartingPoint.y);
        }
        else if (levelLayout.sideOffsetFogStartingPoint.x != 0 || levelLayout.sideOffsetFogStartingPoint.y != 0)
        {
            initialCameraPosition = new Vector3(levelLayout.sideOffsetFogStartingPoint.y, 0, levelLayout.specificMapBorders.x);
        }
        finalPosition = currentTileManagerEntity.tileGridBehaviour2DArray[currentTileManagerEntity.tileGridBehaviour2DArray.GetLength(0) - (currentCamera.offsetTilesToFocus + 1), currentCamera.offsetTilesToFocus].myEntity.GetTileCoordinates();
        // Height fog gives the end point (specificMapBorders.y, heightOffsetFogStartingPoint.x).
        if (levelLayout.heightOffsetFogStartingPoint.x != 0 || levelLayout.heightOffsetFogStartingPoint.y != 0)
        {
            finalPosition = new Vector2Int(levelLayout.specificMapBorders.y, levelLayout.heightOffsetFogStartingPoint.x);
        }
        // This is a separate if, not an else-if, so when both fog offsets are set the end point
        // comes from the side offset while the start came from the height offset.
        if (levelLayout.sideOffsetFogStartingPoint.x != 0 || levelLayout.sideOffsetFogStartingPoint.y != 0)
        {
            finalPosition = new Vector2Int(levelLayout.sideOffsetFogStartingPoint.y + levelLayout.specificMapBorders.y, 0);
        }
    }

    public override void Execute()
    {
    }
    #region OnExit
    public override void OnExit()
    {
        myLevelManager.currentLevelReferences.currentUIManager.ActivateUIAfterCameraPan();

        myLevelManager.InitializeShowMechasToSpawn();

        // Unity's null check also catches bars already removed by the queued destroy command. It
        // is also null when no pan was made, because the bars are only created in CameraPan.
        if (blackBars != null )
        {
            UnityEngine.GameObject.Destroy(blackBars);
        }

        // The tutorial manager is optional; a tutorial act is only tried when one exists.
        if (TemporalSingleton<MasterController>.Instance.tutorialManager != null)
        {

            TemporalSingleton<MasterController>.Instance.tutorialManager.TryStartNewTutorialAct();
        }

    }
    #endregion

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {
        // Same rule as the boss intro: only targets with myID 0 or 3 are accepted, with this
        // state's OnExit run before the new state's OnEnter.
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
