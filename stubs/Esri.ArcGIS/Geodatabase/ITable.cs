// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ITable).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITable
    {
    }
}
