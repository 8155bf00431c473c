/// <summary>
/// Navigable, indestructible tile element with ID "FxF", 30 health and an empty description. Its
/// constructor attaches a TileFireEffectState, and its panel is never blue.
/// </summary>
public class TileElementEntityFire : TileElementEntity
{
	private const string ID = "FxF";

	private const bool IS_DESTROYABLE = false;

	private const bool IS_NAVIGABLE = true;

	private const int MAX_HEALTH = 30;

	private const bool HAS_INFO_PANEL = true;

	public TileElementEntityFire()
		: base("FxF", "", isDestroyable: false, isNavigable: true, 30, hasInfoPanel: true)
	{
		tileElementEffect = new TileFireEffectState();
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return false;
	}
}
