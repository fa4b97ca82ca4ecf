using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using NetTopologySuite.IO;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Modes of import or export (<see cref="He7NativeImportExportMode"/>).
    /// </summary>
    public enum He7NativeImportExportMode
    {
        /// <summary>
        /// Create a new model or map-extran file or overwrite an existing one.
        /// </summary>
        NewOrReplace,

        /// <summary>
        /// Update an existing model or map-extran file with data from a model.
        /// </summary>
        Update,

        /// <summary>
        /// Add only new elements.
        /// </summary>
        NewElements,

        /// <summary>
        /// Import or export all data.
        /// </summary>
        All
    }

    /// <summary>
    /// A context containing additional helper objects for performing the native HYSTEM7/EXTRAN7 import.
    /// It only has to be created once and then shared across several sections importers.
    /// </summary>
    public interface IHe7NativeImportContext : IDisposable
    {
        /// <summary>
        /// Gets the mode in which the import is processed.
        /// </summary>
        He7NativeImportExportMode ImportMode { get; }

        /// <summary>
        /// Gets a value indicating whether groups are to be merged.
        /// </summary>
        bool MergeGroups { get; }

        /// <summary>
        /// Shared by every section importer that uses this context, so deletions are postponed
        /// until the whole import has run.
        /// </summary>
        FOG.Interfaces.IFogPostponedDeletingTask DeletingTask { get; set; }

        /// <summary>
        /// One pool for all section importers, so query filters are reused across sections instead
        /// of being created again.
        /// </summary>
        FOG.Interfaces.IQueryFilterPool FilterPool { get; }

        /// <summary>
        /// Settable so that one section can record the source extent and later sections can read
        /// it.
        /// </summary>
        IEnvelope SourceExtent { get; set; }

        /// <summary>
        /// Gets the Converter Options having an enabled boolean flag for their corresponding converter.
        /// </summary>
        IEnumerable<IHeConvertSectionOptions> EnabledConverterOptions { get; }
    }
}
