/*
 * Implements the file facade on desktop with System.IO, rooting every relative path under Unity's
 * persistent data folder or temporary cache folder, both captured at construction. Each operation
 * resolves its path through DoPath and does the work synchronously. It then either invokes the
 * callback before returning or returns the Result. Listing and reading report a missing folder or
 * file as a Result value, while other IO failures surface as System.IO exceptions and skip the
 * callback.
 */
using System;
using System.IO;
using System.Linq;

namespace BraraVio.Unity.Runtime.Files.Platform
{
    internal class PcFiles: IPlatformFiles
    {
        /// <summary>
        /// Read once in the constructor and reused for every call.
        /// </summary>
        private readonly string persistentDataPath;
        private readonly string temporaryCachePath;

        public PcFiles()
        {
            this.persistentDataPath = UnityEngine.Application.persistentDataPath;
            this.temporaryCachePath = UnityEngine.Application.temporaryCachePath;
        }

        /// <summary>
        /// Persistent maps to persistentDataPath, and every other PathType value falls back to
        /// temporaryCachePath. For example, "saves/a.json" with Persistent becomes
        /// persistentDataPath/saves/a.json. Path.Combine returns the second argument unchanged when
        /// it is rooted, so an absolute path ignores both roots.
        /// </summary>
        private string DoPath(string path, PathType type)
        {
            return type switch
            {
                PathType.Persistent => Path.Combine(this.persistentDataPath, path),
                _ => path = Path.Combine(this.temporaryCachePath, path),
            };
        }

        #region Public

        public void CreateFolder(string path, PathType type, Action<Result> callback)
        {
            path = this.DoPath(path, type);
            // CreateDirectory also creates any missing parent folders, and an existing folder
            // counts as success too.
            if(!Directory.Exists(path))
                Directory.CreateDirectory(path);
            
            callback.Invoke(Result.Success);
        }

        public Result CreateFolderImmediate(string path, PathType type)
        {
            path = this.DoPath(path, type);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            
            return Result.Success;
        }

        public void ClearFolder(string path, PathType type, Action<Result> callback)
        {
            path = this.DoPath(path, type);
            // Deletes only files directly in the folder, leaving subfolders and their contents in
            // place. A missing folder still yields Success.
            if (Directory.Exists(path))
            {
                var files = Directory.GetFiles(path);
                foreach (var file in files)
                    File.Delete(file);
            }
            
            callback.Invoke(Result.Success);
        }

        public Result ClearFolderImmediate(string path, PathType type)
        {
            path = this.DoPath(path, type);
            if (Directory.Exists(path))
            {
                var files = Directory.GetFiles(path);
                foreach (var file in files)
                    File.Delete(file);
            }
            
            return Result.Success;
        }

        public void FolderGetFiles(string path, PathType type, Action<Result, string[]> callback)
        {
            var basedir = this.DoPath(path, type);
            if (!Directory.Exists(basedir))
            {
                callback.Invoke(Result.FolderNotExist, null);
                return;
            }

            var files = Directory.GetFiles(basedir);
            // Lists only top-level files. GetFileName strips the rooted path, so callers get bare
            // names such as a.json.
            files = files.Select(Path.GetFileName).ToArray();
            callback.Invoke(Result.Success, files);
        }

        /// <summary>
        /// Same as FolderGetFiles but returns through out parameters. files is null whenever the
        /// result is FolderNotExist.
        /// </summary>
        public Result FolderGetFilesImmediate(string path, PathType type, out string[] files)
        {
            var basedir = this.DoPath(path, type);
            if (!Directory.Exists(basedir))
            {
                files = null;
                return Result.FolderNotExist;
            }

            var _files = Directory.GetFiles(basedir);
            files = _files.Select(Path.GetFileName).ToArray();
            return Result.Success;
        }

        public void FileExists(string path, PathType type, Action<Result, bool> callback)
        {
            path = this.DoPath(path, type);
            // Success is reported even when the file is absent, because the boolean carries the
            // answer.
            callback.Invoke(Result.Success, File.Exists(path));
        }

        public Result FileExistsImmediate(string path, PathType type, out bool exists)
        {
            path = this.DoPath(path, type);
            exists = File.Exists(path);
            return Result.Success;
        }


        public void WriteAllText(string text, string path, PathType type, Action<Result> callback)
        {
            path = this.DoPath(path, type);
            // Creates or overwrites the file. The parent folder must already exist, or
            // File.WriteAllText throws DirectoryNotFoundException and the callback is not invoked.
            File.WriteAllText(path, text);
            callback.Invoke(Result.Success);
        }

        public Result WriteAllTextImmediate(string text, string path, PathType type)
        {
            path = this.DoPath(path, type);
            File.WriteAllText(path, text);
            return Result.Success;
        }

        public void WriteAllBytes(byte[] bytes, string path, PathType type, Action<Result> callback)
        {
            path = this.DoPath(path, type);
            // Follows the same rule as text writing: an existing file is overwritten, and the
            // parent folder must already exist.
            File.WriteAllBytes(path, bytes);
            callback.Invoke(Result.Success);
        }

        public Result WriteAllBytesImmediate(byte[] bytes, string path, PathType type)
        {
            path = this.DoPath(path, type);
            File.WriteAllBytes(path, bytes);
            return Result.Success;
        }
        

        public void ReadAllText(string path, PathType type, Action<Result, string> callback)
        {
            path = this.DoPath(path, type);
            // The existence check turns a missing file into FileNotExist with null content. Other
            // read errors still throw.
            if (!File.Exists(path))
            {
                callback.Invoke(Result.FileNotExist, null);
                return;
            }

            callback.Invoke(Result.Success, File.ReadAllText(path));
        }

        public Result ReadAllTextImmediate(string path, PathType type, out string content)
        {
            path = this.DoPath(path, type);
            if (!File.Exists(path))
            {
                content = null;
                return Result.FileNotExist;
            }

            content = File.ReadAllText(path);
            return Result.Success;
        }

        public void ReadAllBytes(string path, PathType type, Action<Result, byte[]> callback)
        {
            path = this.DoPath(path, type);
            if (!File.Exists(path))
            {
                callback.Invoke(Result.FileNotExist, null);
                return;
            }

            callback.Invoke(Result.Success, File.ReadAllBytes(path));
        }

        public Result ReadAllBytesImmediate(string path, PathType type, out byte[] content)
        {
            path = this.DoPath(path, type);
            if (!File.Exists(path))
            {
                content = null;
                return Result.FileNotExist;
            }

            content = File.ReadAllBytes(path);
            return Result.Success;
        }
        
        #endregion
    }
}
