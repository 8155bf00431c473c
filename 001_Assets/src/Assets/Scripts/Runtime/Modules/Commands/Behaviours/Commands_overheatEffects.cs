/*
 * Provides the pair of commands that show and remove an enemy's overheat icon; the overheat effect
 * lists queue them around their other steps. Each command stores only the enemy and calls into it
 * when Execute runs.
 */
using Characters.Enemies;
using UnityEngine;

public class InstantiateOverheatIconCommand : Command
{
	GameObject overheatIcon;
	EnemyBehaviour enemyOverheated;

	/// <summary>
	/// Passed by ref so that the enemy's method can set it. Because the flag lives on the command
	/// instance, a repeated Execute on the same command sees the value left by the first run.
	/// </summary>
	bool hasInstantiatedOverheatPreview = false;

	public InstantiateOverheatIconCommand(float _executeTime, EnemyBehaviour _enemyBehaviour) : base(_executeTime)
	{
		enemyOverheated = _enemyBehaviour;
		
	}

	public override void Execute()
	{
		enemyOverheated.AddOverheatedIconPreview(ref hasInstantiatedOverheatPreview);
	}

	public override void Revert()
	{

	}
}

public class DestroyOverheatIconCommand : Command
{
	EnemyBehaviour enemyOverheated;

	public DestroyOverheatIconCommand(float _executeTime, EnemyBehaviour _enemyBehaviour) : base(_executeTime)
	{
		enemyOverheated = _enemyBehaviour;
	}

	public override void Execute()
	{
		enemyOverheated.RemoveOverheatedIconPreview();
	}

	public override void Revert()
	{

	}
}
