/// <summary>
/// Obstacle tile element with ID "D": destroyable, not navigable, 50 max health and an info panel,
/// which IsPanelBlue reports as blue regardless of the level.
/// </summary>
public class TileElementDestroyableObstacle : TileElementEntity
{
	private const string ID = "D";

	private const string DESCRIPTION = "tile_element_dest_obs";

	private const bool IS_DESTROYABLE = true;

	private const bool IS_NAVIGABLE = false;

	private const int MAX_HEALTH = 50;

	private const bool HAS_INFO_PANEL = true;

	public TileElementDestroyableObstacle()
		: base("D", "tile_element_dest_obs", isDestroyable: true, isNavigable: false, 50, hasInfoPanel: true)
	{
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return true;
	}
}
