// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureChanges).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureChanges
    {
        bool ShapeChanged { get; }
        IGeometry OriginalShape { get; }
    }
}
