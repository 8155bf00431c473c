/*
 * Abstract base for character effect states with an int ID: subclasses must decide CanEnterState,
 * and the enter, turn start, turn end and exit hooks do nothing unless overridden.
 */
using UnityEngine;

public abstract class CharacterEffectState
{
    public enum CharacterEffectID { Rooted = 0, OnFire = 1, Frozen = 2 }

    public int myID;

    public CharacterEffectState(int id)
    {
        myID = id;
    }

    public abstract bool CanEnterState();
    public virtual void OnEnter() { }
    public virtual void OnStartTurn() { }
    public virtual void OnEndTurn() { }
    public virtual void OnExit() { }
}
