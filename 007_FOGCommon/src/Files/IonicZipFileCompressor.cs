using System.IO;
using FOG.Interfaces;
using Ionic.Zip;

namespace FOG.Common.Files
{
    /// <summary>
    /// Packs a directory with all it holds into a Zip archive.
    /// </summary>
    public class IonicZipFileCompressor : IZipFileCompressor
    {
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Writes the content of <paramref name="sourceFolder"/> to the archive file
        /// <paramref name="targetFolder"/>, with paths relative to the folder.
        /// </summary>
        public void CompressTo(string sourceFolder, string targetFolder)
        {
            using (var zip = new ZipFile())
            {
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                zip.AddDirectory(sourceFolder, string.Empty);
                if (ProgressBar != null)
                {
                    ProgressBar.Initialize(ProgressBar.Message, zip.Count);
                    zip.SaveProgress += (sender, e) =>
                    {
                        if (e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
                        {
                            ProgressBar.Step();
                        }
                    };
                }
                string directory = Path.GetDirectoryName(targetFolder);
                if (!string.IsNullOrEmpty(directory))
                {
                    FileSystemContext.Default.CreateDirectoryIfNecessary(directory);
                }
                zip.Save(targetFolder);
            }
        }
    }
}
