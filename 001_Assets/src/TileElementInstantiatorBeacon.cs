/// <summary>
/// Beacon tile element "IB": destroyable, blocks navigation, only 20 max health, and has an info
/// panel that IsPanelBlue always reports as not blue.
/// </summary>
public class TileElementInstantiatorBeacon : TileElementEntity
{
	private const string ID = "IB";

	private const string DESCRIPTION = "tile_element_beacon";

	private const bool IS_DESTROYABLE = true;

	private const bool IS_NAVIGABLE = false;

	private const int MAX_HEALTH = 20;

	private const bool HAS_INFO_PANEL = true;

	public TileElementInstantiatorBeacon()
		: base("IB", "tile_element_beacon", isDestroyable: true, isNavigable: false, 20, hasInfoPanel: true)
	{
	}

	public override bool IsPanelBlue(LevelReferences currentlevelReferences)
	{
		return false;
	}
}
