// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (EnvelopeClass).
namespace ESRI.ArcGIS.Geometry
{
    public class EnvelopeClass : ESRI.ArcGIS.Geometry.IEnvelope
    {
    }
}
