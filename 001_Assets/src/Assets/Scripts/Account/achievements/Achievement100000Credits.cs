/*
 * Credits achievement with a target of 100000 and an empty unlock ID. Its completion is read from
 * the player statistics held on the MasterController singleton's entity.
 */
using Backend;

public class Achievement100000Credits : Achievement
{
	private const string iD = "ach_100000Credits_ID";

	private const string NAME = "ach_100000Credits_name";

	private const string DESCRIPTION = "ach_100000Credits_description";

	public const int ACHIEVEMENTVALUE = 100000;

	public override string GetElementToUnlockID => string.Empty;

	public Achievement100000Credits()
		: base("ach_100000Credits_ID", "ach_100000Credits_name", "ach_100000Credits_description", 100000)
	{
	}

	/// <summary>
	/// Exactly 100000 obtained credits already counts, because the test is &gt;=, so 99999 does not
	/// complete it.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.obtainedCredits >= 100000;
	}
}
