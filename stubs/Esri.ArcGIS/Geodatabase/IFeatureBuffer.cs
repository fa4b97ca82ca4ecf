// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureBuffer).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureBuffer : IRowBuffer
    {
        IGeometry Shape { get; set; }
    }
}
