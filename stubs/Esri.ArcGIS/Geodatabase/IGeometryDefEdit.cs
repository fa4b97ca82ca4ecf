// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeometryDefEdit).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeometryDefEdit : IGeometryDef
    {
        new esriGeometryType GeometryType { get; set; }
        new bool HasZ { get; set; }
        new bool HasM { get; set; }
        new int GridCount { get; set; }
        void set_GridSize(int Index, double size);
        new ISpatialReference SpatialReference { get; set; }
        new int AvgNumPoints { get; set; }
        esriGeometryType GeometryType_2 { set; }
        bool HasZ_2 { set; }
        bool HasM_2 { set; }
        int GridCount_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
        int AvgNumPoints_2 { set; }
    }
}
