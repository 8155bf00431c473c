/*
 * On execution, places an ice tile element on each given tile: a representation is instantiated as
 * a child of the tile and initialised with an ice entity, the level references and that tile;
 * Revert does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetIceTilesCommands : Command
{
    private List<TileBehaviour> tilesToApplyEffect;

    public SetIceTilesCommands(float _executeTime, List<TileBehaviour> _tilesToApplyEffect)
        : base(_executeTime)
    {
        tilesToApplyEffect = new List<TileBehaviour>(_tilesToApplyEffect);
    }

    public override void Execute()
    {
        for(int i = 0; i < tilesToApplyEffect.Count; i++)
        {
            GameObject tileElement = GameObject.Instantiate(RepresentationPool.instance.GetSpecialTileRepresentation("FxI"), tilesToApplyEffect[i].gameObject.transform);
            tileElement.GetComponent<TileElementBehaviour>().Init(new TileElementEntityIce(), tilesToApplyEffect[i].currentLevelReferences, tilesToApplyEffect[i]);
        }
    }

    public override void Revert()
    {
    }
}
