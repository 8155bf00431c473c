/// <summary>
/// Flee-objective tile element that reuses ID "X" from the objective element, but is navigable,
/// indestructible, has zero health and no info panel, while IsPanelBlue still returns true.
/// </summary>
public class TileElementObjectiveFlee : TileElementEntity
{
	private const string ID = "X";

	private const string DESCRIPTION = "None";

	private const bool IS_DESTROYABLE = false;

	private const bool IS_NAVIGABLE = true;

	private const int MAX_HEALTH = 0;

	private const bool HAS_INFO_PANEL = false;

	public TileElementObjectiveFlee()
		: base("X", "None", isDestroyable: false, isNavigable: true, 0, hasInfoPanel: false)
	{
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return true;
	}
}
