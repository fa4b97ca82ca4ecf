/*
 * Builds a terrain profile along a longitudinal profile's chain of pipes. It samples points along
 * each pipe, and GridTerrain then fills in elevations from the raster grid. GetProfileByGrid wraps
 * RasterLayer and MapSpatialReference in a GridTerrain and gets sample points from
 * GetPointsToProfile. It then splits them into two index-aligned lists (raster locations, and
 * distance/level pairs) for FillProfileByGrid, and converts the filled pairs into Point2D values.
 * Pipe i is read together with manholes i and i+1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.Geometry;
using FOG.Common.Terrain;
using FOG.Interfaces;

namespace FOG.GraphControls.Management
{
    /// <summary>
    /// Класс позволяет получить профиль рельефа по сеточной модели при помощи
    /// функции GridTerrain.FillProfileByGrid
    /// </summary>
    public sealed class GridProfile
    {
        /// <summary>
        /// Текущая пространственная привязка проекта
        /// </summary>
        public ISpatialReference CurrentProjectSpatialReference { get; set; }
        /// <summary>
        /// Текущая пространственная привязка карты
        /// </summary>
        public ISpatialReference MapSpatialReference { get; set; }

        /// <summary>
        /// Растровый слой рельефа
        /// </summary>
        public IRasterLayer RasterLayer { get; set; }

        /// <summary>
        /// Описание точки на профиле
        /// </summary>
        private class ProfileTerrainMeasurementPoint
        {
            /// <summary>
            /// Местоположение точки в координатах карты
            /// </summary>
            public IPoint Location { get; set; }
            /// <summary>
            /// Расстояние от начальной точки профиля
            /// </summary>
            public double LengthAlongProfile { get; set; }
            /// <summary>
            /// Уровень поверхности
            /// </summary>
            public double TerrianLevel { get; set; }
        }

        /// <summary>
        /// Получение профиля рельефа из сеточной модели
        /// </summary>
        /// <param name="profileDataset">Профиль, для которого нужно построить профиль рельефа</param>
        /// <returns></returns>
        internal IList<IPoint2D> GetProfileByGrid(ILongitudinalProfileDataset profileDataset)
        {
            // With no pipes, an empty list is returned before any GridTerrain is created.
            if (profileDataset.Pipes.Count == 0)
                return new List<IPoint2D>();
            GridTerrain gridTerrain = new GridTerrain(RasterLayer, MapSpatialReference);

            List<ProfileTerrainMeasurementPoint> pointsToProfile = GetPointsToProfile(profileDataset, gridTerrain);

            List<IPoint> sourcePoints = new List<IPoint>(pointsToProfile.Count);
            // Each entry starts with its distance along the profile and a NaN level, at the same
            // index as its location in sourcePoints.
            List<GridTerrain.TerrainPoint> resultPoints = new List<GridTerrain.TerrainPoint>(pointsToProfile.Count);

            foreach (ProfileTerrainMeasurementPoint point in pointsToProfile)
            {
                sourcePoints.Add(point.Location);
                resultPoints.Add(new GridTerrain.TerrainPoint(point.LengthAlongProfile, point.TerrianLevel));
            }

            // Both lists go in together, so their order and counts must stay matched.
            gridTerrain.FillProfileByGrid(sourcePoints, resultPoints);

            List<IPoint2D> result = new List<IPoint2D>(resultPoints.Count);
            foreach (GridTerrain.TerrainPoint point in resultPoints)
            {
                result.Add(new Point2D(point.X, point.Y));
            }

            return result;
        }

        /// <summary>
        /// Получение участков профиля рельефа
        /// </summary>
        /// <param name="profileDataset">Профиль, для которого нужно определить участки</param>
        /// <param name="gridTerrain">Класс-обертка, позволяющий взаимодействовать с сеточной моделью</param>
        /// <returns></returns>
        private List<ProfileTerrainMeasurementPoint> GetPointsToProfile(ILongitudinalProfileDataset profileDataset, GridTerrain gridTerrain)
        {
            IPipeArray pipes = profileDataset.Pipes;
            IManholeArray manholes = profileDataset.Manholes;

            List<ProfileTerrainMeasurementPoint> result = new List<ProfileTerrainMeasurementPoint>();
            // The sampling step is the sum of the raster cell width and height. For example, cells
            // of 5 by 5 give a step of 10 in pipe-length units.
            Double squareFactor = gridTerrain.CellWidth + gridTerrain.CellHeight;

            try
            {
                ISpatialReference rasterSpatialReference = gridTerrain.RasterSpatialReference;
                ISpatialReference mapSpatialReference = CurrentProjectSpatialReference;

                double currentLength = 0;
                for (int i = 0; i < pipes.Count; i++)
                {
                    IPipeObject pipe = pipes[i];
                    IManholeObject manholeFrom = manholes[i];
                    IManholeObject manholeTo = manholes[i + 1];

                    // When the pipe geometry does not run from manholeFrom to manholeTo, the
                    // projected polyline is reversed, so sampling follows the profile order.
                    bool nullDirection = !GeometryUtils.IsPolylineDirectionFromTo((IPolyline)pipe.AssociatedGeometry, manholeFrom.AssociatedGeometry, manholeTo.AssociatedGeometry);

                    IPolyline projectedPipe = GeometryUtils.CopyAndProject((IPolyline)pipe.AssociatedGeometry, mapSpatialReference);
                    if (nullDirection)
                    {
                        projectedPipe.ReverseOrientation();
                    }

                    // The step is scaled to the projected geometry's length. For example, with a
                    // step of 10, pipe.Length 100 and a projected length of 98, the scaled step is
                    // 9.8 and count = ceil(98 / 9.8) = 10. Samples then fall at 0 to 88.2 along
                    // the geometry and 0 to 90 along the profile.
                    double currentSquareFactor = (squareFactor * projectedPipe.Length / pipe.Length);
                    int count = (int)Math.Ceiling(projectedPipe.Length / currentSquareFactor);
                    // j stops before count, so a pipe's end point is not sampled here. The next
                    // pipe's first sample, or the extra point after the last pipe, covers it.
                    for (int j = 0; j < count; j++)
                    {
                        ProfileTerrainMeasurementPoint point = new ProfileTerrainMeasurementPoint();

                        IPoint location = new PointClass();
                        projectedPipe.QueryPoint(esriSegmentExtension.esriNoExtension,
                                                 j * currentSquareFactor, false,
                                                 location);

                        // Only the location is projected into the raster's spatial reference. The
                        // distance stays in pipe-length units.
                        point.Location = GeometryUtils.Project(location, rasterSpatialReference);
                        point.LengthAlongProfile = currentLength + j * squareFactor;
                        point.TerrianLevel = double.NaN;

                        // A point whose distance equals the previous point's is dropped, so no
                        // distance is repeated.
                        if (result.Count <= 0 || point.LengthAlongProfile != result[result.Count - 1].LengthAlongProfile)
                            result.Add(point);
                    }
                    // The running length grows by the stored pipe length, not the projected
                    // length, so pipe boundaries match the accumulated pipe lengths.
                    currentLength += pipe.Length;

                    // Only the last pipe adds its end point, at the total accumulated length.
                    if (i == pipes.Count - 1)
                    {
                        ProfileTerrainMeasurementPoint point = new ProfileTerrainMeasurementPoint();

                        IPoint location = new PointClass();
                        projectedPipe.QueryToPoint(location);
                        point.Location = GeometryUtils.Project(location, rasterSpatialReference);
                        point.LengthAlongProfile = currentLength;
                        point.TerrianLevel = double.NaN;
                        result.Add(point);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure is only traced, and the points collected so far are still returned.
                // The profile can therefore stop partway along the pipes.
                Trace.WriteLine(e.ToString());
            }
            return result;
        }
    }
}
