/*
 * Heat-damage achievement: its target of 30000 goes to the base, it has no element to unlock, and
 * completion is tied to the additionalHeatDamageDone player statistic.
 */
using Backend;

public class Achievement30000HeatDamage : Achievement
{
	private const string iD = "ach_30000HeatDamage_ID";

	private const string NAME = "ach_30000HeatDamage_name";

	private const string DESCRIPTION = "ach_30000HeatDamage_description";

	public const int ACHIEVEMENTVALUE = 30000;

	public override string GetElementToUnlockID => string.Empty;

	public Achievement30000HeatDamage()
		: base("ach_30000HeatDamage_ID", "ach_30000HeatDamage_name", "ach_30000HeatDamage_description", 30000)
	{
	}

	/// <summary>
	/// Reads the statistic from the MasterController singleton on every call, so it reflects the
	/// current total. 30000 or more passes.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.additionalHeatDamageDone >= 30000;
	}
}
