// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ICursor).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ICursor
    {
        IFields Fields { get; }
        int FindField(string Name);
        IRow NextRow();
        object InsertRow(IRowBuffer buffer);
        void UpdateRow(IRow Row);
        void DeleteRow();
        void Flush();
    }
}
