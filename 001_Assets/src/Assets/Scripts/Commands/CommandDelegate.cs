/*
 * Wraps callbacks as a command: Execute and Preview both run the execute delegate, so previewing
 * applies the same effects as executing, and Revert runs the optional revert delegate.
 */
using UnityEngine;

public class CommandDelegate : Command
{
	public delegate void Delegate();
	Delegate executeDelegate;
	Delegate revertDelegate;

	public CommandDelegate(int _executeTime, Delegate _executeDelegate) : base (_executeTime)
	{
		executeDelegate = _executeDelegate;
	}

	public CommandDelegate(int _executeTime, Delegate _executeDelegate, Delegate _revertDelegate) : base (_executeTime)
	{
		executeDelegate = _executeDelegate;
		revertDelegate = _revertDelegate;
	}

	public override void Execute()
	{
		executeDelegate();
	}

	public override void Preview()
	{
		executeDelegate();
	}

	public override void Revert()
	{
		// With the two-argument constructor revertDelegate stays null, so Revert then does
		// nothing.
		revertDelegate?.Invoke();
	}
}
