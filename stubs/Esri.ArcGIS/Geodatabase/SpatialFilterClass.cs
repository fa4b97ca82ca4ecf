// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (SpatialFilterClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A query filter that also asks a spatial relation to a geometry.</summary>
    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public string GeometryField { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; } = esriSpatialRelEnum.esriSpatialRelIntersects;
        public string SpatialRelDescription { get; set; }
        public esriSearchOrder SearchOrder { get; set; }
    }
}
