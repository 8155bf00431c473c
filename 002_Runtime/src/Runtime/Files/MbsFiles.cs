/*
 * Static entry point for file operations that forwards every call to the platform implementation
 * set through Register. Paths are relative, and the implementation resolves them against the root
 * chosen by PathType. Each operation has two forms: one reports its Result through a callback, and
 * the Immediate one returns the Result directly and passes any data through an out parameter.
 */
using System;
using System.Runtime.CompilerServices;

namespace BraraVio.Unity.Runtime.Files
{
    public static class MbsFiles
    {
        #region Base

        /// <summary>
        /// Null until Register runs, so any call made before registration throws
        /// NullReferenceException.
        /// </summary>
        private static IPlatformFiles _implementation;

        /// <summary>
        /// A later call replaces the earlier implementation for all later calls.
        /// </summary>
        internal static void Register(IPlatformFiles implementation) { _implementation = implementation; }

        #endregion
        
        #region Folders

        /// <summary>
        /// The callback forms leave timing to the implementation. The PC implementation does the
        /// work and invokes the callback synchronously before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void CreateFolder(string path, PathType type, Action<Result> callback) => _implementation.CreateFolder(path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result CreateFolderImmediate(string path, PathType type) => _implementation.CreateFolderImmediate(path, type);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ClearFolder(string path, PathType type, Action<Result> callback) => _implementation.ClearFolder(path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result ClearFolderImmediate(string path, PathType type) => _implementation.ClearFolderImmediate(path, type);

        /// <summary>
        /// Yields file names in the folder. In the PC implementation, a missing folder gives
        /// FolderNotExist and a null array.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void FolderGetFiles(string path, PathType type, Action<Result, string[]> callback) => _implementation.FolderGetFiles(path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result FolderGetFilesImmediate(string path, PathType type, out string[] files) => _implementation.FolderGetFilesImmediate(path, type, out files);
        
        #endregion
        
        #region Files

        /// <summary>
        /// The boolean carries whether the file exists. The Result only reports whether the check
        /// itself ran.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void FileExists(string path, PathType type, Action<Result, bool> callback) => _implementation.FileExists(path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result FileExistsImmediate(string path, PathType type, out bool exists) => _implementation.FileExistsImmediate(path, type, out exists);


        /// <summary>
        /// Writes take the data first and the path second, unlike the reads, where the path is the
        /// first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteAllText(string text, string path, PathType type, Action<Result> callback) => _implementation.WriteAllText(text, path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result WriteAllTextImmediate(string text, string path, PathType type) => _implementation.WriteAllTextImmediate(text, path, type);
            
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteAllBytes(byte[] bytes, string path, PathType type, Action<Result> callback) => _implementation.WriteAllBytes(bytes, path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result WriteAllBytesImmediate(byte[] bytes, string path, PathType type) => _implementation.WriteAllBytesImmediate(bytes, path, type);


        /// <summary>
        /// In the PC implementation, a missing file gives FileNotExist with null content instead of
        /// throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ReadAllText(string path, PathType type, Action<Result, string> callback) => _implementation.ReadAllText(path, type, callback);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result ReadAllTextImmediate(string path, PathType type, out string content) => _implementation.ReadAllTextImmediate(path, type, out content);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ReadAllBytes(string path, PathType type, Action<Result, byte[]> callback) => _implementation.ReadAllBytes(path, type, callback);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Result ReadAllBytesImmediate(string path, PathType type, out byte[] content) => _implementation.ReadAllBytesImmediate(path, type, out content);

        #endregion
        
    }
}
