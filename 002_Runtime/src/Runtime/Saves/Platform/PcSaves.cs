/*
 * Stores save games as files under persistentDataPath/savedata, with one folder per group id. Each
 * save is an encrypted JSON data file, <FileId>.mbsave, plus an encrypted details file,
 * <FileId>.mbsave.details, which holds the title, subtitle, description, save time and a SHA-256
 * checksum of the data's JSON. The per-save operations resolve their paths through SetupPath,
 * which checks the ids and creates the group folder, and report their outcome as a result code
 * passed to the callback. Load ties the two files together by recomputing the checksum of the
 * decrypted data and comparing it with the one in the details. The dialog variants answer
 * InvalidOperation.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Utils;
using BraraVio.Unity.Runtime.Saves;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Saves.Platform
{
    internal class PcSaves : IPlatformSaves
    {
        private readonly string _basePath;
        
        /// <summary>
        /// Data files and details files use separate keys, and each file must be decrypted with the
        /// key that encrypted it.
        /// </summary>
        private const string congratzData = "a86bc120f9d71eef1ae2a2190ef94a50";
        private const string congratzMeta = "b1eef1ae5cbc11ae9c11ae0efa501ae1";

        /// <summary>
        /// Creates the savedata folder up front; there is no try here, so a failure to create it
        /// propagates out of the constructor.
        /// </summary>
        public PcSaves()
        {
            _basePath = Path.Combine(Application.persistentDataPath, "savedata");

            // directory creation
            if (!Directory.Exists(_basePath))
            {
                Directory.CreateDirectory(_basePath);
            }
            SellarioLogger.LogDebug($"PcSaves initialized with base path in '{_basePath}'");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SellarioSaves.Features GetSupportedFeatures()
        {
            // Advertises only the GetAllDetails feature flag; the dialog methods below reject
            // every call.
            return SellarioSaves.Features.GetAllDetails;
        }

        public void Save<T>(SaveGameSpec<T> spec, SellarioSaves.SaveCallback callback) where T : struct, ISaveGameStruct
        {
            // Invalid ids, a group folder that cannot be created, or an empty title all stop the
            // save before any file is written.
            if (!SetupPath(spec, out string filePath, false))
            {
                callback(SellarioSaves.SaveResult.SaveGameSpecError);
                return;
            }

            if (!SetupPath(spec, out string detailsPath, true))
            {
                callback(SellarioSaves.SaveResult.InvalidDetails);
                return;
            }

            if (string.IsNullOrEmpty(spec.Details.Title))
            {
                callback(SellarioSaves.SaveResult.InvalidDetails);
                return;
            }

            // and then save
            try
            {
                SellarioLogger.LogInfo($"Save file path: {filePath}");
                var serContent = new SerializedContent<T>
                {
                    IsValid = true,
                    Content = spec.Content
                };

                // The checksum below is taken from this unencrypted JSON, so Load must hash the
                // decrypted text to match it. Any change to how content is serialized changes the
                // checksum.
                string rawContent = JsonUtility.ToJson(serContent, false);
                string dataToWrite = SellarioSecurity.Encrypt(rawContent, congratzData);

                // The data file is written first. If the details step then throws, the callback
                // gets Error, but the new data file stays beside the older details, so a later
                // Load reports ChecksumInvalid or DetailsNotFound.
                File.WriteAllText(filePath, dataToWrite);

                // These values are set on spec before CreateDetails so that the written details
                // carry the new time and checksum.
                spec.Details.LastSaved = DateTime.Now;
                spec.Details.Checksum = SellarioSecurity.Sha256Hash(rawContent);

                // write the save details file
                var detailsToWrite = SavesUtil.CreateDetails(spec);

                string rawDetails = JsonUtility.ToJson(detailsToWrite, false);
                string encryptedRawDetails = SellarioSecurity.Encrypt(rawDetails, congratzMeta);

                File.WriteAllText(detailsPath, encryptedRawDetails);
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::Save failed due to an exception: {e}");
                callback(SellarioSaves.SaveResult.Error);
                return;
            }

            callback(SellarioSaves.SaveResult.Success);
        }

        public void SaveWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.SaveCallback callback) where T : struct, ISaveGameStruct
        {
            callback(SellarioSaves.SaveResult.InvalidOperation);
        }

        public void Load<T>(SaveGameSpec<T> spec, SellarioSaves.LoadCallback<T> callback) where T : struct, ISaveGameStruct
        {
            if (!SetupPath(spec, out string filePath, false))
            {
                callback(SellarioSaves.LoadResult.SaveGameSpecError, default);
                return;
            }

            if (!File.Exists(filePath))
            {
                // A missing data file is reported as DetailsNotFound, the same code used further
                // down for a missing details file.
                callback(SellarioSaves.LoadResult.DetailsNotFound, default);
                return;
            }

            T struc = default;
            string contentChecksum = string.Empty;
            try
            {
                SellarioLogger.LogInfo($"Save file path: {filePath}");
                var rawDecrypted = SellarioSecurity.Decrypt(File.ReadAllText(filePath), congratzData);
                var serContent = JsonUtility.FromJson<SerializedContent<T>>(rawDecrypted);

                // Save always writes IsValid as true, so a decoded object without it is treated as
                // content that did not decrypt.
                if (!serContent.IsValid)
                {
                    callback(SellarioSaves.LoadResult.BadEncryption, default);
                    return;
                }

                struc = serContent.Content;
                // Hashing the decrypted JSON reproduces the value Save stored, as long as the data
                // file has not changed.
                contentChecksum = SellarioSecurity.Sha256Hash(rawDecrypted);
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::Load failed due to an exception: {e}");
                callback(SellarioSaves.LoadResult.Error, default);
                return;
            }

            // load details
            if (!SetupPath(spec, out string detailsPath, true))
            {
                // From here on the content has already been read, so each failure still passes it
                // to the callback along with the result code.
                callback(SellarioSaves.LoadResult.SaveGameSpecError, struc);
                return;
            }

            if (!File.Exists(detailsPath))
            {
                callback(SellarioSaves.LoadResult.DetailsNotFound, struc);
                return;
            }

            try
            {
                string rawEncrypted = File.ReadAllText(detailsPath);
                var rawDetails = SellarioSecurity.Decrypt(rawEncrypted, congratzMeta);
                var deserialized = JsonUtility.FromJson<SerializableSaveGameDetails>(rawDetails);

                if (!deserialized.IsValid)
                {
                    callback(SellarioSaves.LoadResult.BadEncryption, struc);
                    return;
                }


                // now compare the checksums
                if (!string.Equals(deserialized.Checksum, contentChecksum))
                {
                    callback(SellarioSaves.LoadResult.ChecksumInvalid, struc);
                    return;
                }
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::Load failed to load the save game checksum: {e}");
                // Unreadable details are reported as ChecksumNotLoaded rather than Error, because
                // the content itself was read.
                callback(SellarioSaves.LoadResult.ChecksumNotLoaded, struc);
                return;
            }

            callback(SellarioSaves.LoadResult.Success, struc);
        }

        public void LoadWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.LoadCallback<T> callback) where T : struct, ISaveGameStruct
        {
            callback(SellarioSaves.LoadResult.InvalidOperation, default);
        }

        public void Delete<T>(SaveGameSpec<T> spec, SellarioSaves.DeleteCallback callback) where T : struct, ISaveGameStruct
        {
            if (!SetupPath(spec, out string filePath, false))
            {
                callback(SellarioSaves.DeleteResult.SaveGameSpecError);
                return;
            }

            try
            {
                // Missing files are skipped, so deleting a save that does not exist still reports
                // Success.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                // Delete the details
                if (SetupPath(spec, out string detailsPath, true) && File.Exists(detailsPath))
                {
                    File.Delete(detailsPath);
                }
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::Delete failed due to an exception: {e}");
                callback(SellarioSaves.DeleteResult.Error);
                return;
            }

            callback(SellarioSaves.DeleteResult.Success);
        }

        public void DeleteWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.DeleteCallback callback) where T : struct, ISaveGameStruct
        {
            callback(SellarioSaves.DeleteResult.InvalidOperation);
        }

        public void Exists<T>(SaveGameSpec<T> spec, SellarioSaves.ExistsCallback callback) where T : struct, ISaveGameStruct
        {
            if (!SetupPath(spec, out string filePath, false))
            {
                callback(SellarioSaves.ExistsResult.SaveGameSpecError);
                return;
            }

            // Only the data file is checked, so a save whose details file is missing still counts
            // as existing.
            if (File.Exists(filePath))
            {
                callback(SellarioSaves.ExistsResult.Exists);
                return;
            }

            callback(SellarioSaves.ExistsResult.DoesNotExist);
        }

        public void GetDetails<T>(SaveGameSpec<T> spec, SellarioSaves.GetDetailsCallback callback) where T : struct, ISaveGameStruct
        {
            if (!SetupPath(spec, out string path, true))
            {
                callback(SellarioSaves.GetDetailsResult.SaveGameSpecError, default);
                return;
            }
            
            // check if the file exists
            if (!File.Exists(path))
            {
                callback(SellarioSaves.GetDetailsResult.FileNotFound, default);
                return;
            }

            SaveGameDetails details = default;
            try
            {
                string content = File.ReadAllText(path);
                // LastSaved is rebuilt below with DateTime.FromBinary, so the stored value must be
                // in DateTime.ToBinary form.
                var meta = JsonUtility.FromJson<SerializableSaveGameDetails>(SellarioSecurity.Decrypt(content, congratzMeta));
                details = new SaveGameDetails
                {
                    Exists = true,
                    Title = meta.Title,
                    Subtitle = meta.Subtitle,
                    Description = meta.Description,
                    LastSaved = DateTime.FromBinary(meta.BinaryLastSaved),
                    Checksum = meta.Checksum
                };
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::GetDetails failed due to an exception: {e}");
                callback(SellarioSaves.GetDetailsResult.Error, default);
                return;
            }
            callback(SellarioSaves.GetDetailsResult.Success, details);
        }

        public void GetAllDetails<T>(string groupId, SellarioSaves.GetAllDetailsCallback<T> callback) where T : struct, ISaveGameStruct
        {
            // Unlike the per-save methods, this does not create the group folder, so a group whose
            // folder was never created returns InvalidGroupId.
            string fsDir = Path.Combine(_basePath, groupId);
            if (!Directory.Exists(fsDir))
            {
                callback(SellarioSaves.GetAllDetailsResult.InvalidGroupId, default);
                return;
            }

            SaveGameSpec<T>[] saveGames = null;

            // load all saves here
            try
            {
                // An exception from any one details file aborts the whole listing with Error
                // instead of skipping that file.
                saveGames = GetAllDetails_Impl<T>(fsDir).ToArray();
            }
            catch (Exception e)
            {
                SellarioLogger.LogError($"SellarioSaves::GetAllDetails failed due to an exception: {e}");
                callback(SellarioSaves.GetAllDetailsResult.Error, default);
                return;
            }

            callback(SellarioSaves.GetAllDetailsResult.Success, saveGames);
        }

        /// <summary>
        /// Builds specs that carry only FileId, GroupId and Details; Content stays default, so
        /// callers must Load a spec to get its data.
        /// </summary>
        private System.Collections.Generic.List<SaveGameSpec<T>> GetAllDetails_Impl<T>(string dir) where T : struct, ISaveGameStruct
        {
            var list = new System.Collections.Generic.List<SaveGameSpec<T>>();
            string groupId = Path.GetFileName(dir);

            var files = Directory.GetFiles(dir);
            foreach (var file in files)
            {
                var ext = Path.GetExtension(file);
                // GetExtension returns only the last extension, so every *.mbsave.details file
                // matches and the *.mbsave data files are skipped.
                if (string.Equals(ext, ".details"))
                {
                    // load it
                    string noDetailsFile = Path.GetFileNameWithoutExtension(file);
                    var raw = SellarioSecurity.Decrypt(File.ReadAllText(file), congratzMeta);

                    var details = JsonUtility.FromJson<SerializableSaveGameDetails>(raw);
                    if (!details.IsValid)
                    {
                        // Details that decode without IsValid set are left out of the list.
                        continue;
                    }

                    var saveGameDet = new SaveGameDetails
                    {
                        Exists = true,
                        Title = details.Title,
                        Subtitle = details.Subtitle,
                        Description = details.Description,
                        LastSaved = DateTime.FromBinary(details.BinaryLastSaved),
                        Checksum = details.Checksum
                    };

                    // Stripping the extension twice recovers the id: 'slot1.mbsave.details'
                    // becomes 'slot1.mbsave' above and 'slot1' here.
                    var fileId = Path.GetFileNameWithoutExtension(noDetailsFile);
                    list.Add(new SaveGameSpec<T>
                    {
                        FileId = fileId,
                        GroupId = groupId,
                        Details = saveGameDet
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// Resolves &lt;base&gt;/&lt;GroupId&gt;/&lt;FileId&gt;.mbsave, or .mbsave.details when
        /// detailsFile is true, and creates the group folder as a side effect, even for Load,
        /// Exists and GetDetails. For example, GroupId 'main' and FileId 'slot1' give
        /// savedata/main/slot1.mbsave. Returns false for a null or empty FileId or a null, empty or
        /// whitespace GroupId, with path left empty, and also when the folder cannot be created.
        /// </summary>
        private bool SetupPath<T>(SaveGameSpec<T> spec, out string path, bool detailsFile) where T : struct, ISaveGameStruct
        {
            path = string.Empty;

            // GroupIds and FileIds must be valid.
            if (string.IsNullOrEmpty(spec.FileId))
            {
                return false;
            }

            // GroupId must not be invalid
            if (string.IsNullOrWhiteSpace(spec.GroupId) || spec.GroupId.Length <= 0)
            {
                return false;
            }

            path = Path.Combine(_basePath, spec.GroupId);

            // create path if it does not exist
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            } 
            catch (Exception)
            {
                return false;
            }

            if (detailsFile)
            {
                path = Path.Combine(path, spec.FileId + ".mbsave.details");
            }
            else
            {
                path = Path.Combine(path, spec.FileId + ".mbsave");
            }

            return true;
        }

        /// <summary>
        /// Wrapper that JsonUtility serializes around the save content; the IsValid flag lets Load
        /// tell a decoded save from an empty result.
        /// </summary>
        [Serializable]
        public struct SerializedContent<T>
        {
            public bool IsValid;
            public T Content;
        }
    }
}
