// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IEnvelope).
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnvelope
    {
    }
}
