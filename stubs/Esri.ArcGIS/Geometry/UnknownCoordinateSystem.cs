// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (UnknownCoordinateSystem).
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A coordinate system nobody named.</summary>
    public class UnknownCoordinateSystem : SpatialReferenceBase, IUnknownCoordinateSystem
    {
        public UnknownCoordinateSystem() : base(0, "Unknown")
        {
        }

        internal override string ToWkt() => "UNKNOWN";
    }
}
