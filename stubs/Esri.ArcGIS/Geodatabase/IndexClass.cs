// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IndexClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class IndexClass : ESRI.ArcGIS.Geodatabase.IIndex
    {
    }
}
