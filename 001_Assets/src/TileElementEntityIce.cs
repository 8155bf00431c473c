/// <summary>
/// Navigable, indestructible tile element "FxI" with 30 health and an empty description. The
/// constructor sets a TileIceEffectState as its effect, and IsPanelBlue always returns false.
/// </summary>
public class TileElementEntityIce : TileElementEntity
{
	private const string ID = "FxI";

	private const bool IS_DESTROYABLE = false;

	private const bool IS_NAVIGABLE = true;

	private const int MAX_HEALTH = 30;

	private const bool HAS_INFO_PANEL = true;

	public TileElementEntityIce()
		: base("FxI", "", isDestroyable: false, isNavigable: true, 30, hasInfoPanel: true)
	{
		tileElementEffect = new TileIceEffectState();
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return false;
	}
}
