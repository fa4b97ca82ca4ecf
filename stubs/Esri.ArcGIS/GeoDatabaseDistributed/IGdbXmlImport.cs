// Stands in for the ArcObjects library ESRI.ArcGIS.GeoDatabaseDistributed (IGdbXmlImport).
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public interface IGdbXmlImport
    {
    }
}
