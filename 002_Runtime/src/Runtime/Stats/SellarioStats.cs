namespace BraraVio.Unity.Runtime.Stats
{
    /**
     * Main Stats API interface for access to both loading both Steam stats and PC format stats from SELLARIO
     */
    public static class SellarioStats
    {
        #region Internal utilities

        /// <summary>
        /// Set by Register. Every call below goes through it, so Register has to run first.
        /// </summary>
        private static IPlatformStats _implementation;

        internal static void Register(IPlatformStats implementation)
            => _implementation = implementation;

        #endregion Internal utilities

        /**
         * Load stats from stats backend (PC format or Steam)
         * T is a struct holding all the different stats as its fields
         * @returns T (type of object from loaded stats)
         */
        public static T Load<T>() where T : struct, IStatsStruct
        {
            return _implementation.LoadStats<T>();
        }
        
        /**
         * Write stats to stats backend (PC format or Steam)
         * T is a struct holding all the different stats as its fields
         * @param stats - the stats to write
         */
        public static void Save<T>(T stats) where T : struct, IStatsStruct
        {
            // The backend's success flag is not passed on. PcStats logs a failed save and
            // SteamStats does not.
            _implementation.SaveStats(stats);
        }
        
        /**
         * Resets the stats in the stats backend (PC format or Steam) to their defaults
         * T is a struct holding all the different stats as its fields
         */
        public static void ResetStats<T>() where T : struct, IStatsStruct
        {
            // PcStats overwrites the file with zeroed fields of T, while SteamStats clears all
            // stats and achievements whatever T is.
            _implementation.ResetStats<T>();
        }
    }
}
