/*
 * Abstract player control state with an int ID: subclasses implement Execute, RefreshStateFeedback
 * and TryChange, while OnEnter and OnExit do nothing by default.
 */
using Rewired;
using UnityEngine;

public abstract class PlayerControlState
{
	public int myID;

	public PlayerControlState(int _ID)
	{
		myID = _ID;
	}

	public abstract void Execute();
	public abstract void RefreshStateFeedback();
	public abstract PlayerControlState TryChange(PlayerControlState newState);

	public virtual void OnEnter() { }
	public virtual void OnExit() { }
}
