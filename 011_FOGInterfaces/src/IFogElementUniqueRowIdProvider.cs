/*
 * Builds typed unique row IDs from row buffers or rows and rebuilds the ID a row had before a
 * field changed. It can also write an ID back into a row.
 */
namespace FOG.Interfaces
{
    using ESRI.ArcGIS.Geodatabase;

    public interface IFogElementUniqueRowIdProvider<TRowId> where TRowId : IFogUniqueRowId
    {
        TRowId CreateRowId(IRowBuffer row);
        TRowId CreateRowId(IFogRow row);
        TRowId CreateOldRowId(IFogRow row, string internalFieldName, object previousValue);
        bool IsNotIdChanged(string internalFieldName);

        void ApplyId(IFogRow row, TRowId id);
    }
}
