/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID; it keeps the base check, so it
/// reports completed whenever asked.
/// </summary>
public class Achievement4Multikill : Achievement
{
	private const string iD = "ach_4multikill_ID";

	private const string NAME = "ach_multikill_name";

	private const string DESCRIPTION = "ach_multikill_description";

	public const int ACHIEVEMENTVALUE = 0;

	public Achievement4Multikill()
		: base("ach_4multikill_ID", "ach_multikill_name", "ach_multikill_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;
}
