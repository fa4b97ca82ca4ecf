// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeometryDef).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        bool HasZ { get; }
        bool HasM { get; }
        int GridCount { get; }
        double get_GridSize(int Index);
        ESRI.ArcGIS.esriSystem.IndexedProperty<int, double> GridSize { get; }
        ISpatialReference SpatialReference { get; }
        int AvgNumPoints { get; }
    }
}
