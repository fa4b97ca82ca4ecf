/*
 * Works out where the license file lives. Subclasses supply the file name and a subfolder, and
 * Initialize joins them under the common application data folder to form the default path. That
 * path and its directory are not set until Initialize runs. LicenseFilePath is the current
 * location and is set separately. The file checks treat a null or empty path as absent. A registry
 * lookup under the local machine gives the read-only install folder.
 */
using System;
using System.IO;
using Microsoft.Win32;
using FOG.License.Properties;

namespace FOG.License
{
	public abstract class LicenseFileLocator
	{
        #region Abstract elements

        protected abstract string DefaultLocalDataSubLocation { get; }

        public abstract string LicenseFileName { get; }

        public abstract bool UpdateCurrentLicenseLocation();

        #endregion Abstract elements

        #region Public elements

        public virtual void Initialize()
        {
            DefaultLocalFilePath = Path.Combine(LocateDefaultLicenseFolderPath(), LicenseFileName);
        }

		public string LicenseFilePath { get; set; }

		protected string DefaultLocalFilePath { get; set; }

		public string DefaultLicenseDirectoryPath
		{
			// Returns null if Initialize has not yet set the default path.
			get { return Path.GetDirectoryName(DefaultLocalFilePath); }
		}

		public bool HasLicenseFile()
		{
			return HasFile(LicenseFilePath);
		}

		public bool HasDefaultLicenseFile()
		{
			return HasFile(DefaultLocalFilePath);
		}

		public virtual void SetLicenseFileLocation(string path)
		{
			// do nothing
		}

		public virtual void ResetLicenseFileLocation()
		{
			// do nothing
		}

		#endregion Public elements

		#region Protected methods

		protected bool HasFile(string filePath)
		{
			// Short-circuits on a null or empty path, so File.Exists is only called with a real
			// path.
			return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
		}

		protected string LocateDefaultLicenseFolderPath()
		{
            try
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
                        DefaultLocalDataSubLocation);
            }
            catch (Exception e)
            {
                // Any failure while building the path is rethrown as a LicenseException that wraps
                // the original exception.
                throw new LicenseException(Resources.CANT_FIND_LICENSE_IN_REGISTRY, e);
            }
		}

		/// <summary>
		/// The read-only licence folder is the installation folder that the setup wrote under the
		/// given key of the local machine's registry.
		/// </summary>
		protected string LocateReadonlyLicenseFolderPath(string registryKeyPath)
		{
			var installPath = RegistryUtilities.GetValue(RegistryHive.LocalMachine, registryKeyPath,
				RegistryUtilities.INSTALL_PATH_VALUE) as string;
			// A missing key, a missing value or a non-string value all arrive here as null and
			// throw.
			if (string.IsNullOrEmpty(installPath))
			{
				throw new LicenseException(Resources.CANT_FIND_LICENSE_IN_REGISTRY);
			}
			return installPath;
		}

		#endregion Protected methods
	}
}
