/*
 * Asks the user for one file to open through a Windows Forms dialog and keeps the choice in
 * FilePath. Callers set the extension, type name and extra filters, then call OpenFile directly or
 * through IFogFileAccesser. The dialog starts in the folder of the current FilePath, or in the
 * user's documents folder when none can be found. FilePath is both the starting point and the
 * result, so reusing one instance reopens where the last pick was made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FOG.Common
{
    public sealed class FogFileOpener : IFogFileAccesser
    {
        public FogFileOpener()
        {
            // With ".*" and an empty type name, the dialog shows only the all-files filter.
            DefaultExtension = ".*";
            FileTypeName = string.Empty;
            // False makes the dialog reject names of files that do not exist.
            AllowNotExistingFiles = false;
            AdditionalFilters = new List<FileDialogFilter> ();
        }
        public bool AllowNotExistingFiles
        {
            get; set;
        }
        public string DefaultExtension //format is ".shp"
        {
            get; set;
        }
        public string FileTypeName
        {
            get; set;
        }
        public void AddFilter(FileDialogFilter filter)
        {
        	AdditionalFilters.Add (filter); 
        }
        /// <summary>
        /// Exposes the same list that AddFilter fills.
        /// </summary>
        IEnumerable<FileDialogFilter> IFogFileAccesser.Filters { get { return AdditionalFilters; } }

	    bool IFogFileAccesser.ChooseFileToAccess (System.Windows.Forms.IWin32Window parent)
		{
			return OpenFile (parent);
		}
		
		public bool SupportMultiDottedExtensions 
	    { get; set;
	    }
		
		private IList<FileDialogFilter> AdditionalFilters
		{get; set;
		}
		public string FilePath
		{ get; set;
		}
		public bool OpenFile(IWin32Window parent)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.CheckFileExists = !AllowNotExistingFiles;
				// The dialog expects no leading dot, so ".shp" becomes "shp".
				if (DefaultExtension.StartsWith ("."))
				{
					ofd.DefaultExt = DefaultExtension.Substring (1);
				}
				else
				{
					ofd.DefaultExt = DefaultExtension;
				}
				ofd.DereferenceLinks = true;
				// File Type
				string filterValue;
				// A named filter is built only when both the type name and the extension are set;
				// the extra filters come after it and are dropped otherwise.
				if (!string.IsNullOrEmpty (FileTypeName) && !string.IsNullOrEmpty (DefaultExtension))
				{
					var filterMgr = new FileDialogFilterManager ();
					filterMgr.AddFilter (FileTypeName, DefaultExtension);
					if (AdditionalFilters != null)
					{
						foreach (var item in AdditionalFilters)
						{
							filterMgr.AddFilter (item);
						}
					}
					filterValue = filterMgr.MakeFilters ();
				}
				else
				{
					filterValue = FileDialogFilterManager.AllFilesFilter;
				}
				ofd.Filter = filterValue;
				ofd.Multiselect = false;
				ofd.ValidateNames = true;
				ofd.ShowHelp = false;
				ofd.SupportMultiDottedExtensions = SupportMultiDottedExtensions;

       			var initialDirectory = string.Empty;
				if (!string.IsNullOrEmpty (FilePath))
				{
					bool isDir;
					// GetAttributes throws for a missing or malformed path; that case is treated
					// as a file path.
					try
					{
						isDir = (File.GetAttributes (FilePath) & FileAttributes.Directory) == FileAttributes.Directory;
					}
					catch
					{
						isDir = false;
					}
					if (isDir)
					{
						initialDirectory = FilePath;
					}
					else
					{
                        // For "D:\maps\a.shp" this gives "D:\maps"; an invalid path throws, which
                        // is swallowed, leaving no directory.
                        try
                        {
                            var fileInfo = new FileInfo (FilePath);
                            if (fileInfo.Directory != null)
                            {
                                initialDirectory = fileInfo.Directory.FullName;
                            }
                        }
                        catch
                        {
				        }
                    }
				}
				// Check that the InitialDirectory exists
				if (!String.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory))
				{
                    ofd.InitialDirectory = initialDirectory;
				}
				else
				{
					// Used when FilePath is empty or its folder no longer exists.
					ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}

				// Only OK updates FilePath and returns true; on cancel FilePath keeps its old
				// value.
				if (ofd.ShowDialog(parent) == DialogResult.OK)
				{
					FilePath = ofd.FileName;
                    return true;
				}
			}
			return false;
		}
	}
}
