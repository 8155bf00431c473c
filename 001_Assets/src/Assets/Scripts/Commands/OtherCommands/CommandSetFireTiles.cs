/*
 * On execution, places a fire tile element on each given tile: a representation is instantiated as
 * a child of the tile and initialised with a fire entity, the level references and that tile;
 * Revert does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetFireTilesCommands : Command
{
    private List<TileBehaviour> tilesToApplyEffect;

    public SetFireTilesCommands(float _executeTime, List<TileBehaviour> _tilesToApplyEffect)
        : base(_executeTime)
    {
        tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
    }

    public override void Execute()
    {
        for(int i = 0; i < tilesToApplyEffect.Count; i++)
        {
            GameObject tileElement = GameObject.Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation("FxF"), tilesToApplyEffect[i].gameObject.transform);
            tileElement.GetComponent<TileElementBehaviour>().Init(new TileElementEntityFire(), tilesToApplyEffect[i].currentLevelReferences, tilesToApplyEffect[i]);
        }
    }

    public override void Revert()
    {
    }
}
