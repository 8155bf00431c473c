/*
 * Event-count achievement that passes 25 to the base as its value and returns pilot_NoahBaker as
 * the element to unlock.
 */
using Backend;

public class Achievement50Events : Achievement
{
	private const string iD = "ach_50Events_ID";

	private const string NAME = "ach_50Events_name";

	private const string DESCRIPTION = "ach_50Events_description";

	public const int ACHIEVEMENTVALUE = 25;

	public override string GetElementToUnlockID => "pilot_NoahBaker";

	public Achievement50Events()
		: base("ach_50Events_ID", "ach_50Events_name", "ach_50Events_description", 25)
	{
	}

	/// <summary>
	/// Completes once completedEvents reaches 25: 24 leaves it false and 25 makes it true.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.completedEvents >= 25;
	}
}
