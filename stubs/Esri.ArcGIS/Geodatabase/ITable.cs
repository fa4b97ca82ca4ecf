// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ITable).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITable : IClass
    {
        IRow CreateRow();
        IRowBuffer CreateRowBuffer();
        IRow GetRow(int OID);
        ICursor GetRows(object oids, bool Recycling);
        ICursor Search(IQueryFilter QueryFilter, bool Recycling);
        ICursor Update(IQueryFilter QueryFilter, bool Recycling);
        ICursor Insert(bool useBuffering);
        int RowCount(IQueryFilter QueryFilter);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
        void UpdateSearchedRows(IQueryFilter QueryFilter, IRowBuffer buffer);
        void DeleteSearchedRows(IQueryFilter QueryFilter);
    }
}
