// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDatasetSchemaEdit).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDatasetSchemaEdit
    {
        bool CanAlterSpatialReference { get; }
        void AlterSpatialReference(ISpatialReference spatialReference);
    }
}
