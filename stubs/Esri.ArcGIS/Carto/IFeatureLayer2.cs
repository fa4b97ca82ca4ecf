// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayer2).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayer2 : IFeatureLayer
    {
        esriGeometryType ShapeType { get; }
    }
}
