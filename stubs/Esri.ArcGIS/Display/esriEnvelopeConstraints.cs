// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriEnvelopeConstraints).
namespace ESRI.ArcGIS.Display
{
    public enum esriEnvelopeConstraints
    {
        esriEnvelopeConstraintsNone = 0,
        esriEnvelopeConstraintsSquare = 1,
        esriEnvelopeConstraintsAspect = 2,
    }
}
