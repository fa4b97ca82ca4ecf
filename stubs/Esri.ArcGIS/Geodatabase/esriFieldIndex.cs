// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriFieldIndex).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldIndex
    {

    }
}
