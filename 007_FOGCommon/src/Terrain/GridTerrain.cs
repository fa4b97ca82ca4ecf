using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Common.Terrain
{
    /// <summary>
    /// Ground levels read from an elevation grid (a raster layer) at points given in the map's
    /// coordinate system. A point outside the grid or on a cell without data has no level (NaN).
    /// </summary>
    public class GridTerrain : ITerrainCalculator
    {
        /// <summary>
        /// A point of a terrain profile: X the distance along it, Y the ground level.
        /// </summary>
        public class TerrainPoint
        {
            public TerrainPoint(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; set; }

            public double Y { get; set; }
        }

        private readonly IRaster2 m_raster;
        private readonly IRasterProps m_rasterProps;
        private readonly ISpatialReference m_mapSpatialReference;

        public GridTerrain(IRasterLayer rasterLayer, ISpatialReference mapSpatialReference)
        {
            if (rasterLayer == null)
            {
                throw new ArgumentNullException("rasterLayer");
            }
            m_raster = (IRaster2)rasterLayer.Raster;
            m_rasterProps = (IRasterProps)m_raster;
            m_mapSpatialReference = mapSpatialReference;
        }

        public double CellWidth
        {
            get { return m_rasterProps.MeanCellSize().X; }
        }

        public double CellHeight
        {
            get { return m_rasterProps.MeanCellSize().Y; }
        }

        public ISpatialReference RasterSpatialReference
        {
            get { return m_rasterProps.SpatialReference; }
        }

        /// <summary>
        /// Ground level at the point; NaN where the grid has none.
        /// </summary>
        public double GetLevel(IPoint point)
        {
            if (GeometryUtils.IsNullOrEmpty(point))
            {
                return double.NaN;
            }
            IPoint rasterPoint = point;
            ISpatialReference rasterSpatialReference = RasterSpatialReference;
            if (rasterSpatialReference != null && (point.SpatialReference != null || m_mapSpatialReference != null))
            {
                rasterPoint = GeometryUtils.CreateCopy(point);
                if (rasterPoint.SpatialReference == null)
                {
                    rasterPoint.SpatialReference = m_mapSpatialReference;
                }
                rasterPoint.Project(rasterSpatialReference);
            }
            int column;
            int row;
            m_raster.MapToPixel(rasterPoint.X, rasterPoint.Y, out column, out row);
            if (column < 0 || row < 0 || column >= m_rasterProps.Width || row >= m_rasterProps.Height)
            {
                return double.NaN;
            }
            object value = m_raster.GetPixelValue(0, column, row);
            return value == null || value is DBNull ? double.NaN : Convert.ToDouble(value);
        }

        /// <summary>
        /// Sets the level of each result point from the source point of the same index.
        /// </summary>
        public void FillProfileByGrid(IList<IPoint> sourcePoints, IList<TerrainPoint> resultPoints)
        {
            if (sourcePoints.Count != resultPoints.Count)
            {
                throw new ArgumentException("Source and result points differ in number");
            }
            for (int i = 0; i < sourcePoints.Count; i++)
            {
                resultPoints[i].Y = GetLevel(sourcePoints[i]);
            }
        }

        /// <summary>
        /// Profile through the points in their order: X the distance from the first point along
        /// the straight pieces between them, Y the ground level.
        /// </summary>
        public List<TerrainPoint> GetProfileByGrid(IList<IPoint> points)
        {
            var result = new List<TerrainPoint>(points.Count);
            double length = 0;
            for (int i = 0; i < points.Count; i++)
            {
                if (i > 0 && !GeometryUtils.IsNullOrEmpty(points[i - 1]) && !GeometryUtils.IsNullOrEmpty(points[i]))
                {
                    length += Math.Sqrt(Math.Pow(points[i].X - points[i - 1].X, 2) + Math.Pow(points[i].Y - points[i - 1].Y, 2));
                }
                result.Add(new TerrainPoint(length, GetLevel(points[i])));
            }
            return result;
        }

        public IEnumerable<double> CalculateTerrainLevelsAtPoints(IEnumerable<IPoint> points, IFogProgressBar progressor)
        {
            var result = new List<double>();
            foreach (IPoint point in points)
            {
                result.Add(GetLevel(point));
                if (progressor != null)
                {
                    progressor.Step();
                }
            }
            return result;
        }
    }
}
