/*
 * Defines the contract each platform's file layer fulfils, with every operation in two forms: a
 * callback form that reports a Result, and an Immediate form that returns the Result directly with
 * any data in an out parameter. Each path comes with a PathType choosing persistent or temporary
 * storage.
 */
using System;
using BraraVio.Unity.Runtime.Platform;
using BraraVio.Unity.Runtime.Platform.Specifics.PC;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Files
{
    public enum PathType
    {
        Persistent,
        Temporary
    }

    /// <summary>
    /// Outcome codes shared by both forms; FileNotExist and FolderNotExist let callers tell a
    /// missing target apart from a general Error.
    /// </summary>
    public enum Result
    {
        Success,
        Error,
        FileNotExist,
        FolderNotExist,
    }

    internal interface IPlatformFiles
    {
        void CreateFolder(string path, PathType type, Action<Result> callback);
        Result CreateFolderImmediate(string path, PathType type);
        
        void ClearFolder(string path, PathType type, Action<Result> callback);
        Result ClearFolderImmediate(string path, PathType type);
        
        /// <summary>
        /// The callback receives the Result together with the file names; the Immediate form
        /// delivers them through files.
        /// </summary>
        void FolderGetFiles(string path, PathType type, Action<Result, string[]> callback);
        Result FolderGetFilesImmediate(string path, PathType type, out string[] files);

        void FileExists(string path, PathType type, Action<Result, bool> callback);
        Result FileExistsImmediate(string path, PathType type, out bool exists);
        
        void WriteAllText(string text, string path, PathType type, Action<Result> callback);
        Result WriteAllTextImmediate(string text, string path, PathType type);
        
        void WriteAllBytes(byte[] bytes, string path, PathType type, Action<Result> callback);
        Result WriteAllBytesImmediate(byte[] bytes, string path, PathType type);

        void ReadAllText(string path, PathType type, Action<Result, string> callback);
        Result ReadAllTextImmediate(string path, PathType type, out string content);

        void ReadAllBytes(string path, PathType type, Action<Result, byte[]> callback);
        Result ReadAllBytesImmediate(string path, PathType type, out byte[] content);
    }
}
