using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for converter objects for importing file bases partials
    /// into a native model.
    /// </summary>
    public interface IHe7NativeSectionImporter : IHe7SectionConverter
    {
        /// <summary>
        /// Called only for the replace import mode, so the tables this section owns are emptied
        /// before new rows are imported.
        /// </summary>
        void ClearTablesForReplaceMode(IHe7NativeObjectModel model);

        /// <summary>
        /// Imports partial of the model from the plain file base.
        /// </summary>
        /// <param name="model">
        /// The native model to import into.
        /// </param>
        IFogSimpleMessages Import(IHe7NativeObjectModel model);

        /// <summary>
        /// Imports partial of the model from the plain file base.
        /// </summary>
        /// <param name="model">
        /// The native model to import into.
        /// </param>
        IFogSimpleMessages Import(IHe7NativeObjectModel model, List<string> listModifiedObjects);

        /// <summary>
        /// Read-only on the importer; the mode comes from the shared import context.
        /// </summary>
        He7NativeImportExportMode ImportMode { get; }

        /// <summary>
        /// Gets the required number of steps during the import run.
        /// </summary>
        /// <param name="model">
        /// The native data model.
        /// </param>
        /// <returns>
        /// The number of steps.
        /// </returns>
        int EstimateProgressStepsRequired(IHe7NativeObjectModel model);

        /// <summary>
        /// The postponed deleting task, which is expected to be the one held by Context, so
        /// deletions are collected across sections.
        /// </summary>
        IFogPostponedDeletingTask DeletingTask { get; }

        /// <summary>
        /// The query filter pool, normally the pool of the shared Context.
        /// </summary>
        IQueryFilterPool FilterPool { get; }

        /// <summary>
        /// Settable so one context instance can be assigned to several section importers.
        /// </summary>
        IHe7NativeImportContext Context { get; set; }

        /// <summary>
        /// Gets the element to import into, if any (only used for model replacement).
        /// </summary>
        IFogElement ElementToImportInto { get; }

        /// <summary>
        /// Identifiers of objects changed by this section; it matches the list parameter of the
        /// second Import overload.
        /// </summary>
        List<string> ListIdModifiedObjects { get; }
    }
}
