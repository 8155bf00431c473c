/// <summary>
/// Bundles the current level's managers and controllers in one object: tiles, player and enemy
/// control, level manager, camera, UI, initializer, settings acts and initializer entity. Other
/// code, such as the spawner turn state and tiles, reaches them through this object.
/// </summary>
public class LevelReferences
{
    public TileManager currentTileManager;
    public PlayerControl.PlayerControlManager currentPlayerControl;
    public EnemyControllerManager currentEnemyControl;
    public LevelManager currentLevelManager;
    public CameraBehaviour currentCameraBehaviour;
    public UIManager currentUIManager;
    public LevelInitializator currentLevelInitializator;
    public MapSettingsActs currSettingsAct;
    public LevelInitializatorEntity currentLevelInitializatorEntity;

    /// <summary>
    /// Stores each argument in its matching field without any null checks.
    /// </summary>
    public LevelReferences(TileManager newCurrentTileManager, PlayerControl.PlayerControlManager newCurrentPlayerControl, EnemyControllerManager newEnemyControl, LevelManager newCurrentLevelManager, CameraBehaviour newCurrentCameraBehaviour, UIManager newUIManager, LevelInitializator newLevelInitializator, MapSettingsActs _currSettingActs, LevelInitializatorEntity _currentLevelInitializatorEntity)
    {
        currentPlayerControl = newCurrentPlayerControl;
        currentTileManager = newCurrentTileManager;
        currentLevelManager = newCurrentLevelManager;
        currentEnemyControl = newEnemyControl;
        currentCameraBehaviour = newCurrentCameraBehaviour;
        currentUIManager = newUIManager;
        currentLevelInitializator = newLevelInitializator;
        currSettingsAct = _currSettingActs;
        currentLevelInitializatorEntity = _currentLevelInitializatorEntity;
    }

    /// <summary>
    /// Leaves every field null, so the caller must assign the references before anything reads
    /// them.
    /// </summary>
    public LevelReferences()
    {
    }
}
