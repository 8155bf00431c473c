/*
 * Platform contract for loading, saving and resetting a struct of game stats.
 */
namespace BraraVio.Unity.Runtime.Stats
{
    internal interface IPlatformStats
    {
        T LoadStats<T>() where T : struct, IStatsStruct;
        bool SaveStats<T>(T stats) where T: struct, IStatsStruct;
        void ResetStats<T>() where T: struct, IStatsStruct;
    }
}
