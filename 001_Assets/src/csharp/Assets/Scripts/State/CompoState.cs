/*
 * Abstract state with an int ID: Execute and TryChange must be implemented, while OnEnter and
 * OnExit do nothing by default.
 */
using UnityEngine;

public abstract class CompoState
{
	public int myID;

	protected CompoState(int id)
	{
		myID = id;
	}

	public abstract void Execute();
	public abstract CompoState TryChange(CompoState newState);
	public virtual void OnEnter() { }
	public virtual void OnExit() { }
}
