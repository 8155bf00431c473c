/*
 * Builds a combat level from a run node. Init shows a loading screen tied to this loader, resets
 * the mechas, creates fresh entities for every subsystem and starts a coroutine. That coroutine
 * generates the level, instantiates the manager prefabs, wires them through a shared
 * LevelReferences and initializes them. IsDone turns true only after the coroutine's last frame,
 * so anything polling it waits for setup and the save to finish.
 */
using System.Collections;
using System.Collections.Generic;
using Characters;
using UnityEngine;

public class LevelInitializator : MonoBehaviour, ILoadble
{
    PlayerControl.PlayerControlManager currentPlayerControl;
    EnemyControllerManager currentEnemyControl;
    TileManager currentTileManager;
    LevelManager currentLevelManager;
    CameraBehaviour currentCameraBehaviour;
    UIManager currentUIManager;

    MapSettingsActs currActSetting;

    public bool IsDone
    {
        get
        {
            return isDone;
        }
    }

    //Entity
    LevelInitializatorEntity myLevelInitializationEntity;
    LevelReferences currentLevelReferences;

    bool isDone;

    /// <summary>
    /// Expects nodeToRunLevel to carry a RunNodeTypeCombat node type; LoadOnInit casts to it and
    /// throws InvalidCastException otherwise.
    /// </summary>
    public void Init(List<MechaEntity> _mechasToPlace, RunNodeEntity nodeToRunLevel, MapSettingsActs _currActSetting)
    {
        MasterUI.Instance.InstantiateLoadingScreen(this, true);

        for (int i = 0; i < _mechasToPlace.Count; i++)
        {
            _mechasToPlace[i].ResetCharacterInfo();
        }

        currActSetting = _currActSetting;

        myLevelInitializationEntity = new LevelInitializatorEntity(new TileManagerEntity(), new CameraEntity(), new PlayerControl.PlayerControlManagerEntity(), new LevelManagerEntity(_mechasToPlace),
                                                                  nodeToRunLevel, new EnemyControllerManagerEntity());

        StartCoroutine(LoadOnInit());
    }

    IEnumerator LoadOnInit()
    {
        // Defers the work to the next frame, after the loading screen was created in Init.
        yield return null;

        //Load proceduralLevelCreation node
        RunNodeTypeCombat runNodeTypeCombat = (RunNodeTypeCombat)myLevelInitializationEntity.levelToCreateData.myRunNodeType;
        runNodeTypeCombat.InitializeLevel();

        InstantiateObjects();
        // LevelReferences is built only after every component exists, since it holds all of them
        // and is passed to each Init.
        currentLevelReferences = new LevelReferences(currentTileManager, currentPlayerControl, currentEnemyControl, currentLevelManager,
                                                     currentCameraBehaviour, currentUIManager, this, currActSetting, myLevelInitializationEntity);

        InitBehaviours(runNodeTypeCombat);

        // Saving happens only after every subsystem has been initialized.
        TemporalSingleton<MasterController>.Instance.SaveGame();

        yield return null;

        isDone = true;
    }

    void InstantiateObjects()
    {
        GameObject TileManagerGO = Instantiate(RepresentationPool.instance.prefab_TileManager, transform);
        currentTileManager = TileManagerGO.GetComponent<TileManager>();

        GameObject PlayerControlInitializerGO = Instantiate(RepresentationPool.instance.prefab_PlayerControl, transform);
        currentPlayerControl = PlayerControlInitializerGO.GetComponent<PlayerControl.PlayerControlManager>();

        GameObject EnemyControl = Instantiate(RepresentationPool.instance.prefab_EnemyControl, transform);
        currentEnemyControl = EnemyControl.GetComponent<EnemyControllerManager>();

        GameObject LevelManager = Instantiate(RepresentationPool.instance.prefab_LevelManager, transform);
        currentLevelManager = LevelManager.GetComponent<LevelManager>();

        // The camera keeps the prefab's own position and rotation while it is parented here.
        GameObject CameraGO = Instantiate(RepresentationPool.instance.prefab_LevelCamera, RepresentationPool.instance.prefab_LevelCamera.transform.position, RepresentationPool.instance.prefab_LevelCamera.transform.rotation, transform);
        currentCameraBehaviour = CameraGO.GetComponent<CameraBehaviour>();

        // The in-game UI is parented under MasterUI rather than under this loader, unlike the
        // other prefabs.
        GameObject UIManager = Instantiate(RepresentationPool.instance.prefab_InGameUIManager, MasterUI.Instance.transform);
        currentUIManager = UIManager.GetComponent<UIManager>();
    }

    void InitBehaviours(RunNodeTypeCombat combatNode)
    {
        // The tile manager goes first because EnemyControllerManager.Init reads its
        // allEnemiesCreated and allPlayerTurretsCreated lists.
        currentTileManager.Init(myLevelInitializationEntity.currentTileManagerEntity, currentLevelReferences, combatNode);
        currentCameraBehaviour.Init(myLevelInitializationEntity.currentCameraEntity, currentLevelReferences);
        currentPlayerControl.Init(myLevelInitializationEntity.currentPlayerControlEntity, currentLevelReferences);
        currentEnemyControl.Init(myLevelInitializationEntity.currentEnemyControllerManagerEntity, currentLevelReferences);
        currentLevelManager.Init(myLevelInitializationEntity.currentLevelManagerEntity, currentLevelReferences);
        currentUIManager.InitializeUIPrevStart(currentLevelReferences);

        // The null-conditional call skips this when no tutorial manager is set.
        TemporalSingleton<MasterController>.Instance.tutorialManager?.EndTutorialAct();
    }
}
