namespace BraraVio.Unity.Runtime.Stats
{
    /// <summary>A struct holding all the different stats as its fields.</summary>
    public interface IStatsStruct
    {
    }
}
