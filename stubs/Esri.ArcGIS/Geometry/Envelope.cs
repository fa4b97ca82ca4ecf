// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Envelope).
namespace ESRI.ArcGIS.Geometry
{
    public class Envelope : ESRI.ArcGIS.Geometry.EnvelopeClass
    {
    }
}
