// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ICompareCoordinateSystems).
namespace ESRI.ArcGIS.Geometry
{
    public interface ICompareCoordinateSystems
    {
        bool IsEqualNoVCS(ISpatialReference pOther);
    }
}
