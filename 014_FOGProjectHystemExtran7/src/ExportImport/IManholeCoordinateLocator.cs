using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for locating a manhole's coordinates.
    /// </summary>
    public interface IManholeCoordinateLocator
    {
        /// <summary>
        /// Gets the node coordinates.
        /// </summary>
        /// <param name="knotenEntity">
        /// The Node entity.
        /// </param>
        /// <param name="knotenName">
        /// The node name.
        /// </param>
        /// <param name="importMode">
        /// The import mode.
        /// </param>
        /// <returns>
        /// Returns the Node coordinates
        /// </returns>
        FOG.Interfaces.IPoint2D GetNodeCoordinates(IBusinessEntity knotenEntity, string knotenName,
            He7NativeImportExportMode importMode);
    }
}
