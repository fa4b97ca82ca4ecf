// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (GeometryDefClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>What a shape field holds: geometry type, Z and M, spatial reference, index grids.</summary>
    public class GeometryDefClass : IGeometryDefEdit
    {
        private readonly Dictionary<int, double> m_gridSizes = new Dictionary<int, double>();

        public esriGeometryType GeometryType { get; set; } = esriGeometryType.esriGeometryPoint;
        public bool HasZ { get; set; }
        public bool HasM { get; set; }
        public int GridCount { get; set; }
        public ISpatialReference SpatialReference { get; set; }
        public int AvgNumPoints { get; set; }

        public double get_GridSize(int Index) => m_gridSizes.TryGetValue(Index, out var size) ? size : 0;

        public ESRI.ArcGIS.esriSystem.IndexedProperty<int, double> GridSize => new ESRI.ArcGIS.esriSystem.IndexedProperty<int, double>(get_GridSize, set_GridSize);

    public void set_GridSize(int Index, double size)
        {
            m_gridSizes[Index] = size;
        }

        public esriGeometryType GeometryType_2 { set => GeometryType = value; }
        public bool HasZ_2 { set => HasZ = value; }
        public bool HasM_2 { set => HasM = value; }
        public int GridCount_2 { set => GridCount = value; }
        public ISpatialReference SpatialReference_2 { set => SpatialReference = value; }
        public int AvgNumPoints_2 { set => AvgNumPoints = value; }
    }
}
