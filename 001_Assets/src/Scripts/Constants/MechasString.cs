/// <summary>
/// Holds mech id strings; IsBasic returns true only for the basic or tutorial id, false otherwise,
/// including null.
/// </summary>
public static class MechasString
{
    public const string mch_basic = "mch_basic";
    public const string mch_light = "mch_light";
    public const string mch_advanced = "mch_advanced";
    public const string mch_tutorial = "mch_tutorial";

    public static bool IsBasic(string id)
    {
        return id == mch_basic || id == mch_tutorial;
    }
}
