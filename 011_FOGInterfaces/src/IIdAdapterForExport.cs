using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    /// <summary>
    /// Encapsulates the way how <see cref="IFogWorkspace"/> reads, creates and 
    /// sets IDs both in source and target workspaces.
    /// </summary>
    public interface IIdAdapterForExport
    {
        /// <summary>
        /// Creates a new row id. Allows subclasses to avoid the generics
        /// constraints <see cref="IFogUniqueRowId"/> and <see cref="IFogObject"/>.
        /// </summary>
        IFogUniqueRowId CreateRowId();

        /// <summary>
        /// Reads the target ID value from the given row and sets
        /// it into the given <paramref name="rowId"/>.
        /// </summary>
        void ReadTargetIdValue(IRowBuffer row, IFogUniqueRowId rowId);

        /// <summary>
        /// Creates a new <see cref="IQueryFilter"/> filtering the source IDs
        /// of interest from the source workspace.
        /// </summary>
        IQueryFilter CreateMainSearchFilter();

        /// <summary>
        /// Creates a new <see cref="IQueryFilter"/> filtering the target IDs
        /// of interest from the target workspace.
        /// </summary>
        IQueryFilter CreateTargetIdIterationFilter();

        /// <summary>
        /// Reads the source ID value from the given row and sets
        /// it into the given <paramref name="rowId"/>.
        /// </summary>
        void ReadSourceIdValue(IRowBuffer row, IFogUniqueRowId rowId);
    }
}
