/*
 * Keeps a writable local license file seeded from a read-only copy in a folder found through a
 * registry key path. Initialize builds the read-only path, copies it to the default local path if
 * only the read-only file exists, and then points LicenseFilePath at the local file.
 * RestoreDefaultLocalLicense does the copy and can also be called directly.
 */
using System;
using System.IO;
using FOG.License;
using FOG.License.Properties;

namespace OBREREX.License
{
    public abstract class ReadonlyPrototypeBasedLicenseFileLocator : LicenseFileLocator
    {
        protected ReadonlyPrototypeBasedLicenseFileLocator(string registryKeyPath)
        {
            RegistryKeyPath = registryKeyPath;
        }

        private string RegistryKeyPath
        {
            get;
            set;
        }

        public override void Initialize()
        {
            base.Initialize();

            ReadonlyFilePath = Path.Combine(LocateReadonlyLicenseFolderPath(RegistryKeyPath),
                                            LicenseFileName);

            // Both checks match RestoreDefaultLocalLicense's validations, so this call does not
            // throw from them.
            if (HasReadonlyLicenseFile() && !HasDefaultLicenseFile())
            {
                RestoreDefaultLocalLicense();
            }

            // This is set even when neither file exists.
            LicenseFilePath = DefaultLocalFilePath;
        }

        protected string ReadonlyFilePath
        {
            get;
            set;
        }

        public bool HasReadonlyLicenseFile()
        {
            return HasFile(ReadonlyFilePath);
        }

        protected void ValidateReadOnlyBackupPath()
        {
            if (!HasReadonlyLicenseFile())
            {
                throw new InvalidOperationException(Resources.NO_BACKUP_LICENSE_FILE);
            }
        }

        protected void ValidateDefaultLocalLicensePath()
        {
            if (HasDefaultLicenseFile())
            {
                throw new InvalidOperationException(Resources.DEFAULT_LICENSE_FILE_EXISTS);
            }
        }

        public void RestoreDefaultLocalLicense()
        {
            // These throw InvalidOperationException, so an existing local license is never
            // overwritten.
            ValidateReadOnlyBackupPath();
            ValidateDefaultLocalLicensePath();
            
            CreateDerectoryIfNecessary(Path.GetDirectoryName(DefaultLocalFilePath));

            File.Copy(ReadonlyFilePath, DefaultLocalFilePath);

            // File.Copy carries over the source's attributes, so a read-only source would leave
            // the local copy read-only.
            MakeDefaultLocalFileWritable();
        }

        private void CreateDerectoryIfNecessary(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            if (!Directory.Exists(path))
            {
                // Parents are created first. For a missing "C:\a\b", it recurses to "C:\a" and
                // then "C:\". It stops at a root, where GetDirectoryName returns null.
                CreateDerectoryIfNecessary(Path.GetDirectoryName(path));
                Directory.CreateDirectory(path);
            }
        }

        private void MakeDefaultLocalFileWritable()
        {
            FileInfo fileInfo = new FileInfo(DefaultLocalFilePath);

            if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // The bit is known to be set, so subtracting it just clears it.
                fileInfo.Attributes -= FileAttributes.ReadOnly;
            }
        }
    }
}
