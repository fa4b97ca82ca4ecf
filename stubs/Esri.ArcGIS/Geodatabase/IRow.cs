// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRow).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRow
    {
    }
}
