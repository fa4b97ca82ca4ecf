namespace FOG.Common.Files
{
    /// <summary>
    /// Deletes the content of a directory.
    /// </summary>
    public interface IDirectoryContentDeleter
    {
        void Delete();
    }
}
