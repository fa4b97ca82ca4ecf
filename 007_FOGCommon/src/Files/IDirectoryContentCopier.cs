namespace FOG.Common.Files
{
    /// <summary>
    /// Copies the content of one directory into another.
    /// </summary>
    public interface IDirectoryContentCopier
    {
        void Copy();
    }
}
