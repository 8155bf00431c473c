/// <summary>
/// Removes the effect from one tile as an undoable command. Preview and Execute both remove it at
/// once, and Revert rebuilds the effect from the state saved when the command was built.
/// </summary>
public class CommandDestroyHealthPackEffectInTile : Command
{
	private TileBehaviour tileBehaviourToDestroy;
    private TileEffectState initialTileEffect;
	
	public CommandDestroyHealthPackEffectInTile(float _executeTime, TileBehaviour _tileToDestroyEffect) : base(_executeTime)
	{
		this.tileBehaviourToDestroy = _tileToDestroyEffect;
        // This is read before any Preview or Execute runs, so Revert still has the Id of the
        // effect that was removed.
        this.initialTileEffect = tileBehaviourToDestroy.myEntity.tileEffectState;
	}

	public override void Preview()
	{
		tileBehaviourToDestroy.RemoveTileEffect(executeInmediatly: true);
	}
	
	public override void Execute()
	{
		tileBehaviourToDestroy.RemoveTileEffect(executeInmediatly: true);
	}
	
	public override void Revert()
	{
        var tileEffectRepresentation = UnityEngine.Object.Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation(initialTileEffect.Id), tileBehaviourToDestroy.transform);
        // The rebuilt representation gets a new entity, made by the current tile manager's factory
        // from the same Id.
        tileEffectRepresentation.GetComponent<TileElementBehaviour>().Init(tileBehaviourToDestroy.currentLevelReferences.currentTileManager.myEntity.myElementInTileEntityFactory.Build(initialTileEffect.Id), tileBehaviourToDestroy.currentLevelReferences, tileBehaviourToDestroy);
	}
}
