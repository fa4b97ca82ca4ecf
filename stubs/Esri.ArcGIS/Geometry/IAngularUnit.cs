// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IAngularUnit).
namespace ESRI.ArcGIS.Geometry
{
    public interface IAngularUnit
    {
        string Name { get; }
        int FactoryCode { get; }
        double RadiansPerUnit { get; }
    }
}
