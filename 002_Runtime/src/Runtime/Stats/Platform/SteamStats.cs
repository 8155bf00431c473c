/*
 * Maps each public field of a stats struct to a Steam user stat of the same name through
 * reflection. Int, float, char, short, bool and byte fields are handled: the narrower types travel
 * as Steam int stats, and bool as 1 or 0.
 */
using System;
using System.Reflection;
using Steamworks;

namespace BraraVio.Unity.Runtime.Stats.Platform
{
    internal class SteamStats : IPlatformStats
    {
        internal SteamStats()
        {
        }

        public T LoadStats<T>() where T : struct, IStatsStruct
        {
            // Boxed once so FieldInfo.SetValue mutates this single copy; setting fields through an
            // unboxed T would change only a temporary copy.
            object structInstance = new T();

            var structFields = typeof(T).GetFields();
            foreach ( var field in structFields )
            {
                LoadStat(field, structInstance);
            }

            return (T) structInstance;
        }

        private void LoadStat(FieldInfo field, object stats)
        {
            object value;
            
            // Narrowing casts truncate: a Steam value of 300 read into a byte field becomes 44
            // when overflow checking is off, and bool is true only above 0, so -1 reads as false.
            if(field.FieldType == typeof(int))
                value = SteamUserStats.GetStatInt(field.Name);
            else if(field.FieldType == typeof(float))
                value = SteamUserStats.GetStatFloat(field.Name);
            else if(field.FieldType == typeof(char))
                value = (char) SteamUserStats.GetStatInt(field.Name);
            else if(field.FieldType == typeof(short))
                value = (short) SteamUserStats.GetStatInt(field.Name);
            else if(field.FieldType == typeof(bool))
                value = SteamUserStats.GetStatInt(field.Name) > 0;
            else if(field.FieldType == typeof(byte))
                value = (byte) SteamUserStats.GetStatInt(field.Name);
            else
                value = null;
            
            field.SetValue(stats, value);
        }

        public bool SaveStats<T>(T stats) where T : struct, IStatsStruct
        {
            try
            {
                var structFields = typeof(T).GetFields();
                foreach ( var field in structFields )
                {
                    SaveStat(field, stats);
                }
            }
            catch (Exception)
            {
                // An exception on any field stops the loop and returns false without calling
                // StoreStats, so values already set are not stored by this call.
                return false;
            }

            // could be unreliable as of the day of writing this, but it's what Steamworks tells us to do after the save
            return SteamUserStats.StoreStats();
        }

        private void SaveStat<T>(FieldInfo field, T stats) where T : struct, IStatsStruct
        {
            var fieldValue = field.GetValue(stats);
            
            // Fields of other types are skipped on save; each cast first unboxes to the exact
            // declared type, then widens to int.
            if(field.FieldType == typeof(int))
                SteamUserStats.SetStat(field.Name, (int) fieldValue);
            else if(field.FieldType == typeof(float))
                SteamUserStats.SetStat(field.Name, (float) fieldValue);
            else if(field.FieldType == typeof(char))
                SteamUserStats.SetStat(field.Name, (int) (char) fieldValue);
            else if(field.FieldType == typeof(short))
                SteamUserStats.SetStat(field.Name, (int) (short) fieldValue);
            else if(field.FieldType == typeof(bool))
                SteamUserStats.SetStat(field.Name, (bool) fieldValue ? 1 : 0);
            else if(field.FieldType == typeof(byte))
                SteamUserStats.SetStat(field.Name, (int) (byte) fieldValue);
        }

        /// <summary>
        /// Ignores T: the reset covers every stat and achievement of the Steam user, not only the
        /// fields of T.
        /// </summary>
        public void ResetStats<T>() where T : struct, IStatsStruct
        {
            // erase all the stats and achievements
            SteamUserStats.ResetAll(true);
            SteamUserStats.StoreStats();
            // still no idea if this is needed after resetting stats (tested it with and without it in relation to
            // .ResetAll and didn't notice any difference)
            SteamUserStats.RequestCurrentStats();
        }
    }
}
