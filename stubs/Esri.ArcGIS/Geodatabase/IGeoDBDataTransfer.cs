// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDBDataTransfer).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDBDataTransfer
    {
    }
}
