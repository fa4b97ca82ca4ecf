// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (UnknownCoordinateSystemClass).
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A coordinate system nobody named.</summary>
    public class UnknownCoordinateSystemClass : SpatialReferenceBase, IUnknownCoordinateSystem
    {
        public UnknownCoordinateSystemClass() : base(0, "Unknown")
        {
        }

        internal override string ToWkt() => "UNKNOWN";
    }
}
