/*
 * Static facade that sends every save operation to whichever IPlatformSaves has been registered,
 * passing the spec and callback on unchanged. Results come back only through callbacks, each with
 * its own result enum. Register must run before any other member, since every call dereferences
 * the shared backend field directly. Callers can test the Features bitmask to choose between the
 * plain variants and the dialog-driven variants of save, load and delete.
 */
using System;
using System.Runtime.CompilerServices;

namespace BraraVio.Unity.Runtime.Saves
{
    public static class SellarioSaves
    {
        #region Internal utilities

        /// <summary>
        /// Shared by every method below; stays null until Register is called, and a later Register
        /// call replaces the backend for all subsequent calls.
        /// </summary>
        private static IPlatformSaves _implementation;

        internal static void Register(IPlatformSaves implementation)
            => _implementation = implementation;

        #endregion Internal utilities
        
        #region Main saves API

        // Version flags to more clearly describe what a implementation can do
        // Either it can do basic operations, and take care of screen
        // or it can take care of the screen itself.
        [Flags]
        public enum Features : ushort
        {
            /// <summary>
            /// Each member is a distinct bit (1, 2, 4, 8, 16), so a backend reports several
            /// abilities at once by OR-ing them, for example Basic | SaveWithDialog = 3.
            /// </summary>
            Basic           = 1 << 0,
            SaveWithDialog  = 1 << 1,
            LoadWithDialog  = 1 << 2,
            DeleteWithDialog= 1 << 3,
            GetAllDetails   = 1 << 4
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Features GetSupportedFeatures()
            => _implementation.GetSupportedFeatures();

        /// <summary>
        /// True only when every requested bit is present: with supported = 3 (Basic |
        /// SaveWithDialog) and a request of SaveWithDialog | LoadWithDialog = 6, 3 &amp; 6 = 2,
        /// which differs from 6, so it returns false; a request of 0 always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AreFeaturesSupported(Features features)
            => (_implementation.GetSupportedFeatures() & features) == features;
        
        
        // Saving
        public enum SaveResult : ushort
        {
            /// <summary>
            /// Members are numbered from 0 in declaration order, so Success is 0 and inserting a
            /// member shifts every later value; the other result enums follow the same rule.
            /// </summary>
            Success, Error,
            SaveGameSpecEmptyId,
            SaveGameSpecInvalidSlot,
            SaveGameSpecRegexError,
            SaveGameSpecError,
            InvalidDetails, InvalidOperation, BusyBackend, SaveCancelled
        }

        public delegate void SaveCallback(SaveResult res);

        /// <summary>
        /// Whether the callback fires before this returns depends on the registered backend, so act
        /// on the outcome only inside the callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Save<T>(SaveGameSpec<T> spec, SaveCallback callback) where T : struct, ISaveGameStruct
            => _implementation.Save(spec, callback);
        
        /// <summary>
        /// Pairs with the SaveWithDialog feature bit, which callers can test with
        /// AreFeaturesSupported before choosing this over Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SaveWithDialog<T>(SaveGameSpec<T> spec, SaveCallback callback) where T : struct, ISaveGameStruct
            => _implementation.SaveWithDialog(spec, callback);

        
        // Loading
        public enum LoadResult : ushort
        {
            Success, Error,
            SaveGameSpecEmptyId,
            SaveGameSpecInvalidSlot,
            SaveGameSpecRegexError,
            SaveGameSpecError,
            InvalidOperation, BusyBackend, FileNotFound, ChecksumInvalid, ChecksumNotLoaded, BadEncryption,
            DetailsNotFound
        }

        /// <summary>
        /// Content is passed alongside every result code, so check res before trusting the value.
        /// </summary>
        public delegate void LoadCallback<in T>(LoadResult res, T content) where T : struct, ISaveGameStruct;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Load<T>(SaveGameSpec<T> spec, LoadCallback<T> callback) where T : struct, ISaveGameStruct
            => _implementation.Load(spec, callback);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void LoadWithDialog<T>(SaveGameSpec<T> spec, LoadCallback<T> callback) where T : struct, ISaveGameStruct
            => _implementation.LoadWithDialog(spec, callback);

        
        // Deleting
        public enum DeleteResult : ushort
        {
            Success, Error,
            SaveGameSpecEmptyId,
            SaveGameSpecInvalidSlot,
            SaveGameSpecRegexError,
            SaveGameSpecError,
            InvalidOperation, BusyBackend, FileNotFound
        }

        public delegate void DeleteCallback(DeleteResult res);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Delete<T>(SaveGameSpec<T> spec, DeleteCallback callback) where T : struct, ISaveGameStruct
            => _implementation.Delete(spec, callback);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void DeleteWithDialog<T>(SaveGameSpec<T> spec, DeleteCallback callback) where T : struct, ISaveGameStruct
            => _implementation.DeleteWithDialog(spec, callback);

        
        // Check for existence
        public enum ExistsResult : ushort
        {
            /// <summary>
            /// Unlike the other result enums, the first member is Exists rather than Success, so a
            /// zero value means the save was found.
            /// </summary>
            Exists, DoesNotExist, Error,
            SaveGameSpecRegexError,
            SaveGameSpecError
        }

        public delegate void ExistsCallback(ExistsResult res);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Exists<T>(SaveGameSpec<T> spec, ExistsCallback callback) where T : struct, ISaveGameStruct
            => _implementation.Exists(spec, callback);

        
        // Get details
        public enum GetDetailsResult : ushort
        {
            Success, Error,
            SaveGameSpecEmptyId,
            SaveGameSpecInvalidSlot,
            SaveGameSpecRegexError,
            SaveGameSpecError,
            InvalidOperation, FileNotFound, BusyBackend
        }

        public delegate void GetDetailsCallback(GetDetailsResult res, SaveGameDetails details);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetDetails<T>(SaveGameSpec<T> spec, GetDetailsCallback callback) where T : struct, ISaveGameStruct
            => _implementation.GetDetails(spec, callback);

        
        // Get all the details of a group via tagging of the saves for simplicity
        public enum GetAllDetailsResult : ushort
        {
            Success, Error, InvalidGroupId, InvalidOperation, BusyBackend
        }

        public delegate void GetAllDetailsCallback<T>(GetAllDetailsResult res, SaveGameSpec<T>[] details)
            where T : struct, ISaveGameStruct;

        /// <summary>
        /// Looks saves up by a group id string rather than by a single spec, and answers with an
        /// array of SaveGameSpec&lt;T&gt;; InvalidGroupId is the result reserved for a rejected id.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void GetAllDetails<T>(string groupId, GetAllDetailsCallback<T> callback)
            where T : struct, ISaveGameStruct
            => _implementation.GetAllDetails(groupId, callback);
        
        #endregion Main saves API
    }
}
