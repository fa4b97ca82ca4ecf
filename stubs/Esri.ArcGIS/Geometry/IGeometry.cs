// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeometry).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometry
    {
        IEnvelope Envelope { get; }
        esriGeometryDimension Dimension { get; }
        esriGeometryType GeometryType { get; }
        bool IsEmpty { get; }
        ISpatialReference SpatialReference { get; set; }
        void GeoNormalize();
        void GeoNormalizeFromLongitude(double Longitude);
        void Project(ISpatialReference newReferenceSystem);
        void QueryEnvelope(IEnvelope outEnvelope);
        void SetEmpty();
        void SnapToSpatialReference();
    }
}
