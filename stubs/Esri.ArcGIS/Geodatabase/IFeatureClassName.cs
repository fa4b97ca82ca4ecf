// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassName).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassName
    {
        IDatasetName FeatureDatasetName { get; set; }
        esriFeatureType FeatureType { get; set; }
        esriGeometryType ShapeType { get; set; }
        string ShapeFieldName { get; set; }
    }
}
