namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for classes requiring a <see cref="IManholeCoordinateLocator"/> during import or export.
    /// </summary>
    public interface IHe7NativeManholeLocatorUser
    {
        /// <summary>
        ///  Gets or sets a <see cref="IManholeCoordinateLocator"/> instance for locating manholes during import or export.
        /// </summary>
        IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }
    }
}
