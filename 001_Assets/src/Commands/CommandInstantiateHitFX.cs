/*
 * Spawns a hit effect as a child of each listed tile. Tiles whose entity holds no damageable
 * elements get no effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandInstantiateHitFX : Command
{
    List<TileBehaviour> tilesToInstantiateHit;
    GameObject fxToInstantiate;


    public CommandInstantiateHitFX(float _executeTime, List<TileBehaviour> _tilesToInstantiateHit, GameObject _fxToInstantiate) : base(_executeTime)
    {
        tilesToInstantiateHit = _tilesToInstantiateHit;
        fxToInstantiate = _fxToInstantiate;
    }

    public override void Execute()
    {
        for (int i = 0; i < tilesToInstantiateHit.Count; i++)
        {
            // The check runs at Execute time, so the state of the tile when the command fires
            // decides it, not the state when it was built.
            if (tilesToInstantiateHit[i].myEntity.damageableElementsInTile.Count > 0)
            {
                GameObject.Instantiate(fxToInstantiate, tilesToInstantiateHit[i].transform);
            }
        }
    }

    public override void Revert()
    {
    }
}
