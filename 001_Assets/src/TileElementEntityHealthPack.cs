/// <summary>
/// Tile element "FxH" that can be walked over but not destroyed, with 30 health and an empty
/// description. It gets a TileHealthPackEffectState on construction and never shows a blue panel.
/// </summary>
public class TileElementEntityHealthPack : TileElementEntity
{
	private const string ID = "FxH";

	private const bool IS_DESTROYABLE = false;

	private const bool IS_NAVIGABLE = true;

	private const int MAX_HEALTH = 30;

	private const bool HAS_INFO_PANEL = true;

	public TileElementEntityHealthPack()
		: base("FxH", "", isDestroyable: false, isNavigable: true, 30, hasInfoPanel: true)
	{
		tileElementEffect = new TileHealthPackEffectState();
	}

	public override bool IsPanelBlue(LevelReferences currentLevelReferences)
	{
		return false;
	}
}
