// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (WKSEnvelope).
namespace ESRI.ArcGIS.esriSystem
{
    public struct WKSEnvelope
    {
        public double XMin;
        public double YMin;
        public double XMax;
        public double YMax;
    }
}
