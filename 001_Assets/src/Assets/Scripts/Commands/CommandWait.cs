/*
 * A command whose Execute and Revert are empty, carrying only its executeTime.
 */
using UnityEngine;

public class CommandWait : Command
{
	public CommandWait(float _executeTime) : base(_executeTime)
	{
	}

	public override void Execute()
	{
	}

	public override void Revert()
	{
	}
}
