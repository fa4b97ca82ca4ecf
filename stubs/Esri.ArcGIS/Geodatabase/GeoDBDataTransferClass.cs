// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (GeoDBDataTransferClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class GeoDBDataTransferClass : ESRI.ArcGIS.Geodatabase.IGeoDBDataTransfer
    {
    }
}
