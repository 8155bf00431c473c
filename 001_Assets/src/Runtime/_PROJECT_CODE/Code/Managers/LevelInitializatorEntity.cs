/// <summary>
/// Bundles the fresh per-level state objects that LevelInitializator creates in Init. It later
/// hands them, one each, to the tile manager, camera, player control, enemy control and level
/// manager, together with the run node whose combat node type generates the level.
/// </summary>
public class LevelInitializatorEntity
{
    public TileManagerEntity currentTileManagerEntity;
    public CameraEntity currentCameraEntity;
    public PlayerControl.PlayerControlManagerEntity currentPlayerControlEntity;
    public LevelManagerEntity currentLevelManagerEntity;
    public EnemyControllerManagerEntity currentEnemyControllerManagerEntity;
    public RunNodeEntity levelToCreateData;

    /// <summary>
    /// The parameter order differs from the field order: the run node comes fifth and the enemy
    /// entity last.
    /// </summary>
    public LevelInitializatorEntity(TileManagerEntity _currentTileManagerEntity, CameraEntity _currentCameraEntity, PlayerControl.PlayerControlManagerEntity _currentPlayerControlEntity,
                                    LevelManagerEntity _currentLevelManagerEntity, RunNodeEntity _levelToCreateData, EnemyControllerManagerEntity _currentEnemyControllerManagerEntity)
    {
        currentTileManagerEntity = _currentTileManagerEntity;
        currentCameraEntity = _currentCameraEntity;
        currentPlayerControlEntity = _currentPlayerControlEntity;
        currentLevelManagerEntity = _currentLevelManagerEntity;
        currentEnemyControllerManagerEntity = _currentEnemyControllerManagerEntity;
        levelToCreateData = _levelToCreateData;
    }
}
