// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IEnumGeometry).
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnumGeometry
    {
        int Count { get; }
        IGeometry Next();
        void Reset();
    }
}
