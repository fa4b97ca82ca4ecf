/*
 * Builds a dialog with two folder pickers, one for the laser scan input and one for the clipped
 * output, and exposes the chosen paths as read-only properties. ValidateInput accepts the dialog
 * only when the input folder exists on disk and an output folder is named; the output folder
 * itself need not exist yet.
 */
using System.IO;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.LaserscanTools
{
    /// <summary>
    /// Asks for the folder of the laser scan files and the folder the clipped files are written to.
    /// </summary>
    public class ClipLaserscanDataToModelBoundaryForm : Fog2DToolDialog
    {
        private readonly FolderPathControl folderPathInput;
        private readonly FolderPathControl folderPathOutput;

        public ClipLaserscanDataToModelBoundaryForm(IFogProject project)
        {
            Text = "Clip laser scan data to model boundary";

            folderPathInput = new FolderPathControl { Description = "Folder of the laser scan files", Height = 24 };
            folderPathOutput = new FolderPathControl { Description = "Folder of the clipped files", ShowNewFolderButton = true, Height = 24 };
            AddRow("Laser scan folder", folderPathInput);
            AddRow("Output folder", folderPathOutput);
        }

        public string InputDirectoryPath
        {
            get { return folderPathInput.Text; }
        }

        public string OutputDirectoryName
        {
            get { return folderPathOutput.Text; }
        }

        protected override string ValidateInput()
        {
            // Directory.Exists returns false for an empty or null path, so an input folder that
            // was never chosen fails here with the same message.
            if (!Directory.Exists(InputDirectoryPath))
            {
                return "Choose an existing laser scan folder.";
            }
            return string.IsNullOrEmpty(OutputDirectoryName) ? "Choose the output folder." : null;
        }
    }
}
