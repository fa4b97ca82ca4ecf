/*
 * Builds a dialog with an image folder picker, a video name box, a frame-rate spinner and a
 * free-text box for encoder options, and exposes each as a property with text values trimmed.
 * ValidateInput requires an image folder and a video name, and rejects a name holding invalid file
 * name characters. The image folder is checked only for being non-empty, not for existing on disk.
 */
using System.IO;
using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    /// <summary>
    /// Asks for the folder of the time step images, the name of the video, its frame rate and
    /// further options for the video encoder.
    /// </summary>
    public class GenerateAnimationForm : Fog2DToolDialog
    {
        private readonly FolderPathControl folderPathImages;
        private readonly TextBox txtOutputFileName;
        private readonly NumericUpDown numFrameRate;
        private readonly TextBox txtOptions;

        public GenerateAnimationForm(IFogProject project)
        {
            Text = "Generate animation";

            folderPathImages = new FolderPathControl { Description = "Folder of the time step images", Height = 24 };
            txtOutputFileName = new TextBox();
            // The frame rate is limited to 1 through 60 and starts at 5, so FrameRate is never
            // below 1.
            numFrameRate = new NumericUpDown { Minimum = 1M, Maximum = 60M, Value = 5M };
            txtOptions = new TextBox();
            AddRow("Image folder", folderPathImages);
            AddRow("Video name", txtOutputFileName);
            AddRow("Frames per second", numFrameRate);
            AddRow("Encoder options", txtOptions);
        }

        public string InputDirectory
        {
            get { return folderPathImages.Text; }
        }

        /// <summary>
        /// Name of the video file without its extension.
        /// </summary>
        public string OutputFileName
        {
            get { return txtOutputFileName.Text.Trim(); }
        }

        public int FrameRate
        {
            get { return (int)numFrameRate.Value; }
        }

        public string Options
        {
            get { return txtOptions.Text.Trim(); }
        }

        protected override string ValidateInput()
        {
            if (string.IsNullOrEmpty(InputDirectory) || string.IsNullOrEmpty(OutputFileName))
            {
                return "Choose the image folder and name the video.";
            }
            // Only the video name without its extension is checked here. Options is not validated
            // and may be empty.
            return OutputFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ? "The video name holds characters a file name cannot hold." : null;
        }
    }
}
