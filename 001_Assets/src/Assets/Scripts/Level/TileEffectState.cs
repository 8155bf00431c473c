/*
 * Abstract tile effect with an ID, a description, a remaining-turn count and an attack duration.
 * Subclasses turn the effect into commands applied to a damageable on the tile.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TileEffectState
{
    protected float attackDuration;
    public string Id;
    public string description;
    public int remainingTurns;

    public TileEffectState(string ID, string _description, float _attackDuration, int _remainingTurns)
    {
        this.attackDuration = _attackDuration;
        this.Id = ID;
        this.description = _description;
        this.remainingTurns = _remainingTurns;
    }

    public abstract List<Command> GetEffectsToApplyInTile(IDamageable damageable, TileBehaviour _tile);
}
