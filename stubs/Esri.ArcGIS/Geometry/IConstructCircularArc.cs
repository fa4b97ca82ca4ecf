// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IConstructCircularArc).
namespace ESRI.ArcGIS.Geometry
{
    public interface IConstructCircularArc
    {
        void ConstructCircle(IPoint CenterPoint, double Radius, bool isCCW);
    }
}
