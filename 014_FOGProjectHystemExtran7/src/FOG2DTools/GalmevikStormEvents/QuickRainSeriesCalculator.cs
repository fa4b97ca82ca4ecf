/*
 * Turns twelve rain rasters into a 12-value series for each model cell, keyed by the integer ID
 * field of the model feature class. GetRainSeriesFromRasters maps each feature to raster cells
 * once, taking the grid geometry from the prefix+"05" raster. For the rasters prefix+"05" through
 * prefix+"60", it reads every pixel into a grid and writes the mean over each feature's cells into
 * slot i of that feature's array. A feature maps to the cells whose centres fall inside the
 * triangle of its first three projected vertices. If there are none, it falls back to the cell
 * under its centroid.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents.Triangle;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    internal class QuickRainSeriesCalculator : IHe7RainSeries2DCalculator
    {
        public IDictionary<int, double[]> GetRainSeriesFromRasters(IRasterWorkspaceEx rasterWorkspace, IFeatureClass modelFeatureClass, IFogProgressBar progressBar)
        {
            // One progress share for the mapping plus one for each of the twelve rasters.
            progressBar.PrepareSimpleTaskSharing(13);

            // create mapping between model elements and raster cells
            string prefix = RasterPrefixProvider.GetRasterPrefix(rasterWorkspace);

            // use raster layer with intensity 5mm/5min as dummy raster for coordinate calculations
            IRasterDataset rasterDataset = rasterWorkspace.OpenRasterDataset(prefix + "05");
            var rasterProperties = (IRasterProps)rasterDataset.CreateDefaultRaster();

            Dictionary<int, List<RasterCoordinates>> mapping;
            using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
            {
                mapping = CreateMapping(modelFeatureClass, rasterProperties, childProgressBar);
            }

            // initialize rain series to return
            var result = new Dictionary<int, double[]>();
            foreach (int cellId in mapping.Keys)
            {
                // Every mapped ID gets twelve zeros, including features whose cell list stays
                // empty; those keep zero in every slot.
                result.Add(cellId, Enumerable.Repeat(0.0, 12).ToArray());
            }

            // for each raster, determine values
            int intervalMinutes = 5;
            for (int i = 0; i < 12; i++)
            {
                int value = (i + 1) * intervalMinutes;
                // Formats 5, 10, … 60 with two digits, so i = 1 opens prefix+"10" and slot i holds
                // the raster named with (i + 1) * 5.
                string rasterName = string.Format("{0}{1:D2}", prefix, value);

                rasterDataset = rasterWorkspace.OpenRasterDataset(rasterName);
                using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
                {
                    CalculateRainSeriesValuesForRaster(rasterDataset, rasterProperties, i, mapping, result, childProgressBar);
                }
            }

            return result;
        }

        private Dictionary<int, List<RasterCoordinates>> CreateMapping(IFeatureClass modelFeatureClass, IRasterProps rasterProperties, IFogProgressBar progressBar)
        {
            var mapping = new Dictionary<int, List<RasterCoordinates>>();

            double xMin = rasterProperties.Extent.XMin;
            // Map units per pixel along each axis, reused for every feature below. An extent 500
            // high over 50 rows gives yStep 10.
            double xStep = (rasterProperties.Extent.Width) / rasterProperties.Width;
            double yMax = rasterProperties.Extent.YMax;
            double yStep = (rasterProperties.Extent.Height) / rasterProperties.Height;

            // attributes of interest are ID field and the shape
            string notNull = FogQueryConstructor.FieldIsNotNull("ID");
            var filter = GdbUtils.CreateQueryFilter(string.Empty, notNull);

            // The ID field index is looked up once. The unboxing cast below needs an integer
            // field, and the filter leaves out rows with a null ID.
            int idIndex = modelFeatureClass.FindField("ID");

            progressBar.Initialize(Resources.CREATING_MAPPING_PROGRESS, modelFeatureClass.FeatureCount(filter));
            using (var cursor = FOGCursor.MakeSearchCursor(modelFeatureClass, filter, recycling: true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    progressBar.Step();
                    int id = (int)feature.GetRowValue(idIndex);

                    var coords = new List<RasterCoordinates>();
                    // The list is stored before it is filled, so the ID appears in the mapping
                    // even when no cell is found. A repeated ID replaces the earlier list.
                    mapping[id] = coords;

                    // check if cell is large enough for raster
                    IGeometry geometry = feature.Shape.CopyAndProject(rasterProperties.SpatialReference);
                    IPointCollection pointCollection = (IPointCollection)geometry;
                    if (pointCollection.PointCount >= 3)
                    {
                        // only getting closed polygons
                        var triangle = new Triangle.Triangle(new Point2D(pointCollection.get_Point(0).X, pointCollection.get_Point(0).Y), new Point2D(pointCollection.get_Point(1).X, pointCollection.get_Point(1).Y), new Point2D(pointCollection.get_Point(2).X, pointCollection.get_Point(2).Y));

                        IEnvelope env = geometry.Envelope;

                        int pixelStartX = (int)System.Math.Floor((env.XMin - xMin) / xStep);
                        int pixelEndX = (int)System.Math.Floor((env.XMax - xMin) / xStep);
                        // Unlike the building calculator, pixelStartY here comes from the envelope
                        // top and so is the smaller row. With yMax 5000, yStep 10 and envelope
                        // YMax 4975 it is row 2, and envelope YMin 4955 gives end row 4.
                        int pixelStartY = (int)System.Math.Floor((yMax - env.YMax) / yStep); // remember pixel y-coordinate counts downwards!
                        int pixelEndY = (int)System.Math.Floor((yMax - env.YMin) / yStep);

                        // enlarge these values if necessary, so that both start <= end and the coordinates lie within the raster
                        pixelStartX = System.Math.Max(pixelStartX, 0);
                        pixelStartY = System.Math.Max(pixelStartY, 0);
                        pixelEndX = System.Math.Min(pixelEndX, rasterProperties.Width - 1);
                        pixelEndY = System.Math.Min(pixelEndY, rasterProperties.Height - 1);

                        for (int x = pixelStartX; x <= pixelEndX; x++)
                        {
                            for (int y = pixelStartY; y <= pixelEndY; y++)
                            {
                                // Centre of cell (x, y); rows grow downward, which is why the
                                // offset is subtracted from yMax.
                                double cellCenterX = xMin + (xStep * x) + 0.5 * xStep;
                                double cellCenterY = yMax - (yStep * y) - 0.5 * yStep;

                                var point = new Point2D(cellCenterX, cellCenterY);

                                // Only the centre is tested, so a cell that the triangle partly
                                // covers is kept or dropped depending on where its centre falls.
                                if (triangle.Contains(point))
                                {
                                    coords.Add(new RasterCoordinates { X = x, Y = y });
                                }
                            }
                        }
                    }

                    // if the triangle is too small or outside the map, we calculate the model cell centroid and assign the raster cell containing this centroid
                    if (!coords.Any())
                    {
                        // The centroid of the projected geometry is turned into a cell with the
                        // same floor formulas as above.
                        IPoint centroid = ((IArea)geometry).Centroid;

                        double centroidX = centroid.X;
                        double centroidY = centroid.Y;

                        int pixelCentroidX = (int)System.Math.Floor((centroidX - xMin) / xStep);
                        int pixelCentroidY = (int)System.Math.Floor((yMax - centroidY) / yStep);

                        // A centroid outside the raster leaves the list empty, so that ID's series
                        // stays all zero.
                        if (pixelCentroidX >= 0 && pixelCentroidY >= 0 && pixelCentroidX < rasterProperties.Width && pixelCentroidY < rasterProperties.Height)
                        {
                            coords.Add(new RasterCoordinates { X = pixelCentroidX, Y = pixelCentroidY });
                        }
                    }
                }
            }

            return mapping;
        }

        private void CalculateRainSeriesValuesForRaster(IRasterDataset rasterDataset, IRasterProps rasterProperties, int timeIndex, IDictionary<int, List<RasterCoordinates>> mapping, Dictionary<int, double[]> rainSeries, IFogProgressBar progressBar)
        {
            IRasterCursor cursor = ((IRaster2)((IRasterDataset2)rasterDataset).CreateFullRaster()).CreateCursorEx(null);
            IPixelBlock3 block = null;

            // The grid is sized from the 05 raster's width and height. Every raster read here must
            // have the same dimensions for the block offsets to stay in bounds.
            var values = new int[rasterProperties.Width, rasterProperties.Height];

            progressBar.Initialize(Resources.READING_FROM_RASTER_PROGRESS, rasterProperties.Width * rasterProperties.Height);

            // The no-data value comes from the 05 raster's properties and is applied to every
            // raster.
            int noData = NoDataHelper.GetNoDataValue(rasterProperties);

            try
            {
                do
                {
                    block = (IPixelBlock3)cursor.PixelBlock;
                    int width = block.Width;
                    int height = block.Height;
                    // TopLeft gives the block's pixel offset in the full raster. Its X goes into
                    // top and its Y into left, and both are added to the in-block x and y below.
                    int top = System.Convert.ToInt32(cursor.TopLeft.X);
                    int left = System.Convert.ToInt32(cursor.TopLeft.Y);

                    // Read the actual raster data
                    var rasterData = (System.Array)block.get_PixelData(0);

                    for (int x = 0; x < width; x++)
                    {
                        for (int y = 0; y < height; y++)
                        {
                            progressBar.Step();

                            // Band 0's pixel data is indexed column first, like values.
                            int pixelVal = System.Convert.ToInt32(rasterData.GetValue(x, y));

                            // since the cursor goes over all rasters, we calculate the raster x and y coords as
                            int rasterPixelX = top + x;
                            int rasterPixelY = left + y;

                            // No-data, zero and negative pixels are all stored as 0. In the
                            // averaging below they count as zero and still add to the divisor.
                            if (pixelVal > 0 && pixelVal != noData)
                            {
                                values[rasterPixelX, rasterPixelY] = pixelVal;
                            }
                            else
                            {
                                values[rasterPixelX, rasterPixelY] = 0;
                            }
                        }
                    }
                }
                while (cursor.Next());
            }
            finally
            {
                // Runs even when reading throws, releasing the last block fetched and the cursor.
                CommonUtils.ReleaseComObject(block);
                CommonUtils.ReleaseComObject(cursor);
            }

            // Write data to rainSeries array
            foreach (KeyValuePair<int, List<RasterCoordinates>> pair in mapping)
            {
                int cellId = pair.Key;
                int coordinatesCount = pair.Value.Count;

                double result = 0;
                foreach (RasterCoordinates coordinates in pair.Value)
                {
                    int value = values[coordinates.X, coordinates.Y];

                    result += value;
                }

                // The sum is divided by the cell count only when there is more than one cell.
                // Values 10, 0 and 20 give 30 / 3 = 10. A single cell keeps its value, and an
                // empty list keeps 0.
                if (coordinatesCount > 1)
                {
                    result = result / coordinatesCount;
                }

                // A mean of 25 is stored as 2.5 in slot timeIndex.
                rainSeries[cellId][timeIndex] = result * 0.1; // this moves intensity values from mm/h to mm/5min
            }
        }
    }
}
