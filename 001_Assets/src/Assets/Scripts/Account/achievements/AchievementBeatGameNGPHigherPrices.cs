/// <summary>
/// Achievement with the ngpShopPricesUp keys and value 0 that returns pilot_Hidachi as its unlock
/// ID. Whether it is complete is decided by the inherited test.
/// </summary>
public class AchievementBeatGameNGPHigherPrices : Achievement
{
	private const string iD = "ach_ngpShopPricesUp_ID";

	private const string NAME = "ach_ngpShopPricesUp_name";

	private const string DESCRIPTION = "ach_ngpShopPricesUp_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Hidachi";

	public AchievementBeatGameNGPHigherPrices()
		: base("ach_ngpShopPricesUp_ID", "ach_ngpShopPricesUp_name", "ach_ngpShopPricesUp_description", 0)
	{
	}
}
