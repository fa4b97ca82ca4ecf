using System;
using System.IO;
using System.Linq;

namespace FOG.Common
{
    /// <summary>
    /// File and folder operations of the program, reached through <see cref="Default"/>.
    /// </summary>
    public class FileSystemContext
    {
        private static FileSystemContext s_default = new FileSystemContext();

        public static FileSystemContext Default
        {
            get { return s_default; }
            set { s_default = value ?? new FileSystemContext(); }
        }

        /// <summary>
        /// Folder of the program's assemblies.
        /// </summary>
        public virtual string AssemblyDirectory
        {
            get { return Path.GetDirectoryName(typeof(FileSystemContext).Assembly.Location); }
        }

        public virtual bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public virtual bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public virtual void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Creates the folder and any missing parents; each folder actually created is reported,
        /// outermost first.
        /// </summary>
        public virtual void CreateDirectoryIfNecessary(string path, Action<string> onDirectoryCreated = null)
        {
            var directory = new DirectoryInfo(path);
            if (directory.Exists)
            {
                return;
            }
            if (directory.Parent != null && !directory.Parent.Exists)
            {
                CreateDirectoryIfNecessary(directory.Parent.FullName, onDirectoryCreated);
            }
            directory.Create();
            if (onDirectoryCreated != null)
            {
                onDirectoryCreated(directory.FullName);
            }
        }

        /// <summary>
        /// Deletes a folder (with its content when recursive); read-only files are made writable
        /// first. A missing folder is nothing to do; false when the folder can't be deleted.
        /// </summary>
        public virtual bool DeleteDirectory(string path, bool recursive)
        {
            if (!Directory.Exists(path))
            {
                return true;
            }
            try
            {
                if (recursive)
                {
                    MakeDirectoryWritableWithSubdirectories(path);
                }
                Directory.Delete(path, recursive);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a folder as it is, without making its files writable first.
        /// </summary>
        public virtual void DeleteDirectoryUnsafe(string path, bool recursive)
        {
            Directory.Delete(path, recursive);
        }

        public virtual void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                MakeFileWritable(path);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Moves (renames) a folder; false when it could not be moved.
        /// </summary>
        public virtual bool MoveDirectory(string sourcePath, string targetPath)
        {
            try
            {
                Directory.Move(sourcePath, targetPath);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public virtual void CopyFile(string sourcePath, string targetPath)
        {
            File.Copy(sourcePath, targetPath);
        }

        public virtual void CopyOrOverwriteFile(string sourcePath, string targetPath)
        {
            if (File.Exists(targetPath))
            {
                MakeFileWritable(targetPath);
            }
            File.Copy(sourcePath, targetPath, true);
        }

        public virtual void MakeFileWritable(string path)
        {
            var attributes = File.GetAttributes(path);
            if ((attributes & FileAttributes.ReadOnly) != 0)
            {
                File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
            }
        }

        public virtual void MakeDirectoryWritableWithSubdirectories(string path)
        {
            foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                MakeFileWritable(file);
            }
        }

        public virtual string[] GetFilesFromDirectory(string path, string searchPattern,
                                                      SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            return Directory.GetFiles(path, searchPattern, searchOption);
        }

        /// <summary>
        /// Size of all files in the folder and its subfolders, in kilobytes (rounded up per file).
        /// </summary>
        public virtual double CalculateTotalSizeInKb(string path)
        {
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                .Sum(f => Math.Ceiling(new FileInfo(f).Length / 1024d));
        }

        /// <summary>
        /// A file name is valid when it is not empty and holds no character that file names
        /// can't hold.
        /// </summary>
        public virtual bool IsFileNameValid(string fileName)
        {
            return !string.IsNullOrWhiteSpace(fileName)
                   && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Tries to create and delete a file in the folder.
        /// </summary>
        public virtual bool HasWriteAccessToDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                return false;
            }
            string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                using (File.Create(probe))
                {
                }
                File.Delete(probe);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
