// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (WKSPointZ).
namespace ESRI.ArcGIS.esriSystem
{
    public struct WKSPointZ
    {
        public double X;
        public double Y;
        public double Z;
    }
}
