/*
 * Defines save-game data shapes and the platform contract for saving, loading, deleting and
 * inspecting them. A SaveGameSpec bundles slot, file and group ids, display details and a struct
 * content type; each operation takes one and reports through a SellarioSaves callback, with a
 * WithDialog variant beside the plain save, load and delete.
 */
using System;
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Saves
{
    [Serializable]
    public struct SaveGameDetails
    {
        public bool Exists;
        public string Title;
        public string Subtitle;
        public string Description;
        public DateTime LastSaved;
        public string Checksum;
    }

    /// <summary>
    /// Storable mirror of SaveGameDetails: BinaryLastSaved keeps the time as a long in place of a
    /// DateTime, and IsValid stands where the public struct has Exists.
    /// </summary>
    [Serializable]
    internal struct SerializableSaveGameDetails
    {
        public bool IsValid;
        public string Title;
        public string Subtitle;
        public string Description;
        public long BinaryLastSaved;
        public string Checksum;
    }

    [Serializable]
    public struct SaveGameSpec<T> where T: struct, ISaveGameStruct
    {
        public int Slot;
        public string FileId;
        public string GroupId;
        public SaveGameDetails Details;
        public T Content;
    }

    internal interface IPlatformSaves
    {
        SellarioSaves.Features GetSupportedFeatures();

        void Save<T>(SaveGameSpec<T> spec, SellarioSaves.SaveCallback callback) where T : struct, ISaveGameStruct;
        void SaveWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.SaveCallback callback) where T : struct, ISaveGameStruct;
        
        void Load<T>(SaveGameSpec<T> spec, SellarioSaves.LoadCallback<T> callback) where T : struct, ISaveGameStruct;
        void LoadWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.LoadCallback<T> callback) where T : struct, ISaveGameStruct;
        
        void Delete<T>(SaveGameSpec<T> spec, SellarioSaves.DeleteCallback callback) where T : struct, ISaveGameStruct;
        void DeleteWithDialog<T>(SaveGameSpec<T> spec, SellarioSaves.DeleteCallback callback) where T : struct, ISaveGameStruct;

        void Exists<T>(SaveGameSpec<T> spec, SellarioSaves.ExistsCallback callback) where T : struct, ISaveGameStruct;
        void GetDetails<T>(SaveGameSpec<T> spec, SellarioSaves.GetDetailsCallback callback) where T : struct, ISaveGameStruct;

        /// <summary>
        /// Looks up by group id alone rather than by a full spec.
        /// </summary>
        void GetAllDetails<T>(string groupId, SellarioSaves.GetAllDetailsCallback<T> callback) where T : struct, ISaveGameStruct;

    }
}
