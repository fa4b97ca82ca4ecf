/*
 * Base for exporters whose item type derives from KnotenDO. Its only job is the sealed
 * CreateParentUpdater, which gives every subclass a He7ParentManholeUpdaterForExport built from
 * Structure and the given model.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents an exporter for manhole structures.
    /// </summary>
    internal abstract class He7ManholeStructureExporter<T> : He7PureStuctureExporter<T>
        where T : KnotenDO
    {
        /// <inheritdoc />
        protected He7ManholeStructureExporter(IFogProject project) : base(project)
        {
        }

        /// <inheritdoc />
        protected sealed override IHe7NativeParentUpdaterForExport<T> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ParentManholeUpdaterForExport<T>(Structure, model);
        }
    }
}
