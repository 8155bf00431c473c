/// <summary>
/// Objective tile element "X" with 1250 max health that is destroyable and blocks navigation. Its
/// info panel is blue only when the current level's objective type is Defend, and not blue
/// otherwise.
/// </summary>
public class TileElementLevelObjetive : TileElementEntity
{
	private const string ID = "X";

	private const string DESCRIPTION = "tile_element_objective";

	private const bool IS_DESTROYABLE = true;

	private const bool IS_NAVIGABLE = false;

	private const int MAX_HEALTH = 1250;

	private const bool HAS_INFO_PANEL = true;

	public TileElementLevelObjetive()
		: base("X", "tile_element_objective", isDestroyable: true, isNavigable: false, 1250, hasInfoPanel: true)
	{
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend;
	}
}
