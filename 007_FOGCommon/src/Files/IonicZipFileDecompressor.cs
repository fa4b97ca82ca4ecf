using FOG.Interfaces;
using Ionic.Zip;

namespace FOG.Common.Files
{
    /// <summary>
    /// Unpacks a Zip archive into a directory, overwriting files of the same name.
    /// </summary>
    public class IonicZipFileDecompressor : IZipFileDecompressor
    {
        public void Uncompress(string archivePath, string targetPath)
        {
            FileSystemContext.Default.CreateDirectoryIfNecessary(targetPath);
            using (ZipFile zip = ZipFile.Read(archivePath))
            {
                zip.ExtractAll(targetPath, ExtractExistingFileAction.OverwriteSilently);
            }
        }
    }
}
