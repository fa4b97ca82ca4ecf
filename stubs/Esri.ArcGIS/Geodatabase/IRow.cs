// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRow).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRow : IRowBuffer
    {
        bool HasOID { get; }
        int OID { get; }
        ITable Table { get; }
        void Store();
        void Delete();
    }
}
