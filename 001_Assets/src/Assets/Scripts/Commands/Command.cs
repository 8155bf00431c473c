/*
 * Abstract base for reversible commands with a float executeTime: subclasses must implement
 * Execute and Revert, while Preview does nothing and PeekGizmo returns null unless overridden.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Command
{
	public float executeTime;
	public float previewExecuteTime;
	public abstract void Execute();
	public abstract void Revert();
	public Command(float _executeTime)
	{
		executeTime = _executeTime;
	}

	public virtual void Preview()
	{

	}

	public virtual List<TileBehaviour> PeekGizmo()
	{
		return null;
	}
}
