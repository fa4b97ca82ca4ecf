// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IDatum).
namespace ESRI.ArcGIS.Geometry
{
    public interface IDatum
    {
        string Name { get; }
        int FactoryCode { get; }
    }
}
