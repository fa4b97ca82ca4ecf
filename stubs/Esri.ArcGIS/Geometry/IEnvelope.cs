// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IEnvelope).
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double ZMin { get; set; }
        double ZMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        IPoint LowerLeft { get; set; }
        IPoint LowerRight { get; set; }
        IPoint UpperLeft { get; set; }
        IPoint UpperRight { get; set; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
        void QueryCoords(out double XMin, out double YMin, out double XMax, out double YMax);
        void Expand(double dx, double dy, bool asRatio);
        void Offset(double X, double Y);
        void Union(IEnvelope inEnvelope);
        void Intersect(IEnvelope inEnvelope);
        void CenterAt(IPoint p);
    }
}
