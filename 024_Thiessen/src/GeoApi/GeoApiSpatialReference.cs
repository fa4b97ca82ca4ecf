using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    /// <summary>
    /// The spatial reference of NetTopologySuite shapes, given by its SRID.
    /// </summary>
    public class GeoApiSpatialReference : IEngineSpatialReference
    {
        public int Srid { get; set; }
    }
}
