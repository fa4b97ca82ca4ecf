/*
 * Asks the user for a file to save to through a Windows Forms dialog and stores the choice in
 * FilePath. It uses the same extension handling, filter building and starting-folder lookup as the
 * open dialog, but it accepts names of files that do not exist yet and asks before overwriting
 * one. Callers configure the properties, then call SaveFile directly or through IFogFileAccesser.
 * When no folder can be found from FilePath, the dialog starts in the process's current directory
 * instead of the documents folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace FOG.Common
{
    public sealed class FogFileSaver : IFogFileAccesser
    {
		public FogFileSaver()
		{
			DefaultExtension = ".*";
			FileTypeName = string.Empty;
			// True by default, so CheckFileExists is off and new file names are accepted.
			AllowNotExistingFiles = true;
			AdditionalFilters = new List<FileDialogFilter> ();
        }
		
		public bool AllowNotExistingFiles
		{ get; set;
        }
        public string DefaultExtension 
        { get; set;
        }
        public string FileTypeName 
        { get; set;
        }
		public void AddFilter(FileDialogFilter filter)
		{
        	AdditionalFilters.Add (filter);
		}
		private IList<FileDialogFilter> AdditionalFilters
		{get; set;
		}
		/// <summary>
		/// Exposes the same list that AddFilter fills.
		/// </summary>
		IEnumerable<FileDialogFilter> IFogFileAccesser.Filters { get { return AdditionalFilters; } }
		public string FilePath
		{ get; set;
		}
		bool IFogFileAccesser.ChooseFileToAccess (System.Windows.Forms.IWin32Window parent)
		{
			return SaveFile(parent);
		}
		public bool SupportMultiDottedExtensions 
		{get;set;
		}
		public bool SaveFile(IWin32Window parent)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
                sfd.CheckFileExists = !AllowNotExistingFiles;
                // The dialog expects no leading dot, so ".shp" becomes "shp".
                if (DefaultExtension.StartsWith ("."))
                {
                    sfd.DefaultExt = DefaultExtension.Substring (1);
                }
                else
                {
                    sfd.DefaultExt = DefaultExtension;
                }
                sfd.DereferenceLinks = true;
				// File Type
				string filterValue;
				// A named filter is built only when both the type name and the extension are set;
				// otherwise any extra filters are ignored.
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
				sfd.Filter = filterValue;
                // If the user types "roads", the dialog appends DefaultExt, so "shp" gives
                // "roads.shp".
                sfd.AddExtension = true;
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;
                sfd.DereferenceLinks = true;
                // Puts the process's current directory back after the dialog closes.
                sfd.RestoreDirectory = true;
                sfd.ValidateNames = true;
                sfd.ShowHelp = false;
				sfd.SupportMultiDottedExtensions = SupportMultiDottedExtensions;
				
				// Define the initial directory
				var initialDirectory = string.Empty;
				if (!string.IsNullOrEmpty (FilePath))
				{
					bool isDir;
					// GetAttributes throws when the file does not exist yet, which is common here;
					// that case is treated as a file path.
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
                        // An invalid path makes FileInfo throw; it is swallowed, leaving no
                        // starting folder.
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
			    // The folder's existence is checked through FileSystemContext.Default, not
			    // Directory.Exists.
			    if (!String.IsNullOrEmpty(initialDirectory) && FileSystemContext.Default.DirectoryExists(initialDirectory))
                {
                    sfd.InitialDirectory = initialDirectory;
                }
                else
                {
                    sfd.InitialDirectory = Directory.GetCurrentDirectory();
                }
                
                // Only OK updates FilePath and returns true; on cancel FilePath keeps its previous
                // value.
                if (sfd.ShowDialog(parent) == DialogResult.OK)
                {
					FilePath = sfd.FileName;
       				return true;
                }
       			
			}
			return false;
		}

	}
}
