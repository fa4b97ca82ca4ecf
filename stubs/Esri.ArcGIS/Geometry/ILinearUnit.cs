// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ILinearUnit).
namespace ESRI.ArcGIS.Geometry
{
    public interface ILinearUnit
    {
        string Name { get; }
        int FactoryCode { get; }
        double MetersPerUnit { get; }
    }
}
