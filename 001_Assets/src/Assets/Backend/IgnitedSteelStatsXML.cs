/*
 * Writes run and level statistics to XML files in the streaming-assets folder. Each file is named
 * after a counter from the player statistics held by the MasterController singleton. Both public
 * overloads only pick the file name and pass the object to SaveXML, which serializes it by its
 * runtime type.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Backend
{
    public static class IgnitedSteelStatsXML
    {

        public static void SaveStatsXML(PlayerRunStatistics statistics) 
        {
            int runsPlayed = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.runsPlayed;
            string fileName = AppPaths.GET_RUN_STATS_XML_FILE_NAME(runsPlayed.ToString());
            SaveXML(statistics, fileName);
        }

        public static void SaveStatsXML(PlayerLevelStatistics statistics) 
        {
            // Level files use total combats played as their counter, not runs played. Each
            // finished combat therefore gets its own file, while saves with the same count
            // overwrite each other because FileMode.Create replaces an existing file.
            int runsPlayed = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.TotalCombatsPlayed;
            string fileName = AppPaths.GET_LEVEL_STATS_XML_FILE_NAME(runsPlayed.ToString());
            SaveXML(statistics, fileName);
        }

        private static void SaveXML(object myObject, string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(myObject.GetType());

            if(!Directory.Exists(AppPaths.STREAMING_ASSETS_PATH))
            {
                Directory.CreateDirectory(AppPaths.STREAMING_ASSETS_PATH);
            }
            FileStream stream = new FileStream(AppPaths.STREAMING_ASSETS_PATH + fileName, FileMode.Create);
            serializer.Serialize(stream, myObject);
            stream.Close();
        }
   }
}
