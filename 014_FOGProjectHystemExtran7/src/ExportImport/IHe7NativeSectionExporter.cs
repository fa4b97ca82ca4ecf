using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// A section exporter.
    /// </summary>
    public interface IHe7NativeSectionExporter : IHe7SectionConverter
    {
        /// <summary>
        /// Exports into the native model from data containers.
        /// </summary>
        /// <param name="model">
        /// The native model.
        /// </param>
        /// <returns>
        /// The Simple Messages
        /// </returns>
        IFogSimpleMessages Export(IHe7NativeObjectModel model);

        /// <summary>
        /// Gets or Sets the export mode.
        /// </summary>
        He7NativeImportExportMode ExportMode { get; set; }

        /// <summary>
        /// Gets or Sets the special exporter options.
        /// </summary>
        IHe7SpecialExportOptions SpecialExportOptions { get; set; }

        /// <summary>
        /// Gets the required number of steps during the export run.
        /// </summary>
        /// <returns>
        /// The number of steps.
        /// </returns>
        int EstimateProgressStepsRequired();

        /// <summary>
        /// Sets the filter pool.
        /// </summary>
        /// <param name="pool">
        /// The filter pool.
        /// </param>
        void SetFilterPool(IQueryFilterPool pool);

        /// <summary>
        /// Sets the unique id collector.
        /// </summary>
        /// <param name="uniqueIdCollector">
        /// The collector.
        /// </param>
        void SetUniqueIdCollector(IFogUniqueIdCollector uniqueIdCollector);
    }
}
