// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndex).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndex
    {
    }
}
