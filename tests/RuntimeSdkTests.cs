/*
 * Tests the platform SDK's save API against real files in a temporary folder. Each test instance
 * gets a new folder, sets it as Application.persistentDataPath and runs Prepare, so save calls
 * never see another test's files. Save, Load and Exists turn the callback-style SellarioSaves
 * calls into return values by capturing the callback's result in a local. That value is the
 * callback's only if the callback runs before the call returns; otherwise the preset value comes
 * back. Parallel tests are disabled for the assembly because the data path and the SDK preparation
 * are process-wide.
 */
using System;
using System.IO;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Saves;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IgnitedSteel.Tests
{
    /// <summary>
    /// The content written into each save; the round-trip test checks that an int, a string and a
    /// string array all come back equal.
    /// </summary>
    [Serializable]
    public struct TestSave : ISaveGameStruct
    {
        public int Credits;
        public string PilotName;
        public string[] Unlocked;
    }

    /// <summary>The platform SDK prepared as the game's boot script prepares it, in a new data folder each test.</summary>
    public class RuntimeSdkTests
    {
        /// <summary>
        /// The first of the two achievement ids passed to Prepare.
        /// </summary>
        private static readonly AchievementId FirstWin = new AchievementId("ACH_FIRST_WIN", 0, 0);
        private readonly string _dataPath;

        public RuntimeSdkTests()
        {
            // The "N" format is 32 hex digits with no dashes, which gives every test its own
            // folder name.
            _dataPath = Path.Combine(Path.GetTempPath(), "ignited-sdk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dataPath);
            // Set before Prepare, so save files land under this test's folder; the tests read them
            // from _dataPath/savedata/Main.
            Application.persistentDataPath = _dataPath;
            Prepare();
        }

        private static void Prepare() => SellarioGame.Prepare(new SellarioGameSpec
        {
            GameData = new GameData { Title = "Ignited Steel", VersionMajor = 1 },
            Achievements = new AchievementsSpec { AchievementIds = new[] { FirstWin, new AchievementId("ACH_OTHER", 0, 0) } },
            Steam = new SellarioGameSpecSteam { Enabled = true, AppId = 0 },
            Discord = new ExternalSpecDiscord { Enabled = true, AppId = 0L, MainLobbyName = "ignitedsteel" }
        });

        /// <summary>
        /// Load, Exists and Delete pass a spec with default content. The file on disk is
        /// savedata/&lt;GroupId&gt;/&lt;FileId&gt;.mbsave, for example
        /// savedata/Main/General.mbsave.
        /// </summary>
        private static SaveGameSpec<TestSave> Spec(string fileId, TestSave content = default) => new SaveGameSpec<TestSave>
        {
            FileId = fileId, GroupId = "Main", Slot = 0, Content = content,
            Details = new SaveGameDetails { Title = "Ignited Steel" }
        };

        private static SellarioSaves.SaveResult Save(SaveGameSpec<TestSave> spec)
        {
            // Error is the preset, so a callback that never fires shows up as a failure rather
            // than a false Success.
            var result = SellarioSaves.SaveResult.Error;
            SellarioSaves.Save(spec, r => result = r);
            return result;
        }

        private static (SellarioSaves.LoadResult, TestSave) Load(string fileId)
        {
            (SellarioSaves.LoadResult, TestSave) loaded = default;
            // If the callback does not run, the tuple stays default: the result is the enum's zero
            // value and the content is empty.
            SellarioSaves.Load(Spec(fileId), (r, content) => loaded = (r, content));
            return loaded;
        }

        private static SellarioSaves.ExistsResult Exists(string fileId)
        {
            var result = SellarioSaves.ExistsResult.Error;
            SellarioSaves.Exists(Spec(fileId), r => result = r);
            return result;
        }

        [Fact]
        public void SavesRoundTripEncryptedAndCanBeDeleted()
        {
            var content = new TestSave { Credits = 120, PilotName = "Isaac Inder", Unlocked = new[] { "pilot_Isaac", "pack_fire" } };
            Assert.Equal(SellarioSaves.ExistsResult.DoesNotExist, Exists("General"));
            Assert.Equal(SellarioSaves.SaveResult.Success, Save(Spec("General", content)));
            Assert.Equal(SellarioSaves.ExistsResult.Exists, Exists("General"));

            var (result, loaded) = Load("General");
            Assert.Equal(SellarioSaves.LoadResult.Success, result);
            Assert.Equal(120, loaded.Credits);
            Assert.Equal("Isaac Inder", loaded.PilotName);
            Assert.Equal(content.Unlocked, loaded.Unlocked);

            // The raw file must contain neither the pilot name nor the field name Credits, so the
            // content is not stored as readable serialized text.
            string onDisk = File.ReadAllText(Path.Combine(_dataPath, "savedata", "Main", "General.mbsave"));
            Assert.DoesNotContain("Isaac Inder", onDisk);
            Assert.DoesNotContain("Credits", onDisk);

            var deleted = SellarioSaves.DeleteResult.Error;
            SellarioSaves.Delete(Spec("General"), r => deleted = r);
            Assert.Equal(SellarioSaves.DeleteResult.Success, deleted);
            Assert.Equal(SellarioSaves.ExistsResult.DoesNotExist, Exists("General"));
            // After a delete, Load reports DetailsNotFound rather than the general Error.
            Assert.Equal(SellarioSaves.LoadResult.DetailsNotFound, Load("General").Item1);
        }

        [Fact]
        public void TamperedSavesAreRefused()
        {
            // Credits of 10 and 99999 make the two saves' contents differ, so copying one file
            // over the other gives a mismatch.
            Save(Spec("General", new TestSave { Credits = 10 }));
            Save(Spec("Run", new TestSave { Credits = 99999 }));
            string folder = Path.Combine(_dataPath, "savedata", "Main");

            // Another save's content under this save's details: the checksum no longer matches.
            File.Copy(Path.Combine(folder, "Run.mbsave"), Path.Combine(folder, "General.mbsave"), true);
            // General keeps its own details but now holds Run's content, so the load fails with
            // ChecksumInvalid instead of returning 99999 credits.
            Assert.Equal(SellarioSaves.LoadResult.ChecksumInvalid, Load("General").Item1);

            // Content that does not decrypt at all.
            File.WriteAllText(Path.Combine(folder, "Run.mbsave"), Convert.ToBase64String(new byte[48]));
            // Content that cannot be read at all yields the general Error, not ChecksumInvalid.
            Assert.Equal(SellarioSaves.LoadResult.Error, Load("Run").Item1);
        }
    }
}
