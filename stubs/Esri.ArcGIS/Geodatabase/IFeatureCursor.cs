// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureCursor).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureCursor
    {
    }
}
