/// <summary>
/// Spawner tile element "I": navigable and not destroyable, 200 max health, no info panel, and
/// IsPanelBlue returns false for every level.
/// </summary>
public class TileElementSpawner : TileElementEntity
{
	private const string ID = "I";

	private const string DESCRIPTION = "None";

	private const bool IS_DESTROYABLE = false;

	private const bool IS_NAVIGABLE = true;

	private const int MAX_HEALTH = 200;

	private const bool HAS_INFO_PANEL = false;

	public TileElementSpawner()
		: base("I", "None", isDestroyable: false, isNavigable: true, 200, hasInfoPanel: false)
	{
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return false;
	}
}
