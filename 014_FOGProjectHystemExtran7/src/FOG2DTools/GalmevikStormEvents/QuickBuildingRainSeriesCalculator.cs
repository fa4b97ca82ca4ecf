/*
 * Builds a 12-value rain series for each named building from twelve rain rasters in one raster
 * workspace. GetBuildingRainSeriesFromRasters first maps each building polygon to the raster cells
 * it covers. It uses the raster named prefix+"05" only to get the grid geometry. It then opens the
 * rasters named prefix+"05" through prefix+"60" in turn, and the generic helper averages the
 * covered pixels into slot i of each building's array. The mapping is computed once and reused for
 * all twelve rasters, so every raster is read against the grid of the 05 raster.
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

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    internal class QuickBuildingRainSeriesCalculator
    {
        public QuickBuildingRainSeriesCalculator(IFogStructure structure)
        {
            m_structure = structure;
        }
        public IDictionary<string, double[]> GetBuildingRainSeriesFromRasters(IRasterWorkspaceEx rasterWorkspace, IFogProgressBar progressBar)
        {
            // The progress bar is split into thirteen shares: one for CreateMapping and one for
            // each of the twelve raster passes below. A child made by CreateShareCoverer covers
            // each share.
            progressBar.PrepareSimpleTaskSharing(13);

            // create mapping between buildings and raster cells
            string prefix = RasterPrefixProvider.GetRasterPrefix(rasterWorkspace);

            // use raster layer with intensity 5mm/5min as dummy raster for coordinate calculations
            IRasterDataset rasterDataset = rasterWorkspace.OpenRasterDataset(prefix + "05");
            var rasterProperties = (IRasterProps)rasterDataset.CreateDefaultRaster();

            Dictionary<string, List<RasterCoordinates>> mapping;
            using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
            {
                mapping = CreateMapping(rasterProperties, childProgressBar);
            }

            // initialize rain series to return
            var result = new Dictionary<string, double[]>();
            foreach (string key in mapping.Keys)
            {
                // Every mapped building starts with twelve zeros. A building whose cell list turns
                // out empty still gets a series, and the helper leaves it at zero.
                result.Add(key, Enumerable.Repeat(0.0, 12).ToArray());
            }

            // for each raster, determine values
            int intervalMinutes = 5;
            for (int i = 0; i < 12; i++)
            {
                int value = (i + 1) * intervalMinutes;
                // D2 pads the number to two digits: i = 0 gives value 5 and name prefix+"05", and
                // i = 11 gives 60 and prefix+"60". Slot i therefore holds the raster named with (i
                // + 1) * 5.
                string rasterName = string.Format("{0}{1:D2}", prefix, value);

                rasterDataset = rasterWorkspace.OpenRasterDataset(rasterName);
                using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
                {
                    CalculateRainSeriesValuesForRaster(rasterDataset, rasterProperties, i, mapping, result, childProgressBar);
                }
            }

            return result;
        }

        private Dictionary<string, List<RasterCoordinates>> CreateMapping(IRasterProps rasterProperties, IFogProgressBar progressBar)
        {
			IFogElement buildings = m_structure["Buildings"];
		    var mapping = new Dictionary<string, List<RasterCoordinates>>();

            // Only buildings whose Name is neither null nor empty are read. The same filter sets
            // the progress total, so one Step per feature matches the count.
            var notNull = FogQueryConstructor.FieldIsNotNullOrEmptyString(buildings, "Name");
            var filter = GdbUtils.CreateQueryFilter(string.Empty, notNull);

            progressBar.Initialize(Resources.CREATING_MAPPING_PROGRESS, buildings.ESRIFeatureClass.FeatureCount(filter));
            using (var cursor = FOGCursor.MakeSearchCursor(buildings, filter, recycling: true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    progressBar.Step();
                    string id = buildings.GetRowValue<string>(feature, "Name");
                    // Name is the dictionary key, so a later building with the same Name replaces
                    // the earlier one's cell list.
                    mapping[id] = GetOverlappingRasterCoordinates((IPolygon)feature.Shape, rasterProperties);
                }
            }

			return mapping;
		}

        private void CalculateRainSeriesValuesForRaster(IRasterDataset rasterDataset, IRasterProps rasterProperties, int timeIndex, IDictionary<string, List<RasterCoordinates>> mapping, Dictionary<string, double[]> rainSeries, IFogProgressBar progressBar)
        {
	        var helper = new QuickRainSeriesCalculatorHelper<string>();
	        // Calls the generic helper with string keys. It fills slot timeIndex of each
	        // building's array. When it averages several pixels, it skips negative and no-data
	        // values rather than counting them as zero.
	        helper.CalculateRainSeriesValuesForRaster(rasterDataset, rasterProperties, timeIndex, mapping, rainSeries, progressBar);
        }

        /// <summary>
        /// Returns the raster cells (column X, row Y) that belong to the polygon. These are the
        /// cells of its clamped envelope whose centre lies inside or on the polygon, or only the
        /// single cell when the envelope spans one cell.
        /// </summary>
        private List<RasterCoordinates> GetOverlappingRasterCoordinates(IPolygon polygon, IRasterProps rasterProperties)
        {
            var list = new List<RasterCoordinates>();

            double xMin = rasterProperties.Extent.XMin;
            // Map units per pixel: an extent 1000 wide over 100 columns gives xStep 10.
            double xStep = (rasterProperties.Extent.Width) / rasterProperties.Width;
            double yMax = rasterProperties.Extent.YMax;
            double yStep = (rasterProperties.Extent.Height) / rasterProperties.Height;

            IEnvelope env = polygon.Envelope;
            double pixelXMin = env.XMin;
            double pixelXMax = env.XMax;
            double pixelYMin = env.YMin;
            double pixelYMax = env.YMax;

            // Floor turns map coordinates into cell indices. With xMin 2000 and xStep 10, an
            // envelope XMin of 2025 gives column 2.
            int pixelStartX = (int)System.Math.Floor((pixelXMin - xMin) / xStep);
            int pixelEndX = (int)System.Math.Floor((pixelXMax - xMin) / xStep);
            int pixelStartY = (int)System.Math.Floor((yMax - pixelYMin) / yStep); // remember pixel y-coordinate counts downwards!
            // The envelope's bottom (YMin) gives the larger row index and is kept in pixelStartY,
            // which is why the row loop below runs from pixelEndY up to pixelStartY.
            int pixelEndY = (int)System.Math.Floor((yMax - pixelYMax) / yStep);

            // enlarge these values if necessary, so that both start <= end and the coordinates lie within the raster
            pixelStartX = System.Math.Max(pixelStartX, 0);
            // If the envelope lies wholly outside the raster on one axis, clamping leaves start
            // above end. The loops below then add nothing and the list stays empty.
            pixelEndX = System.Math.Min(pixelEndX, rasterProperties.Width - 1);
            pixelEndY = System.Math.Max(pixelEndY, 0);
            pixelStartY = System.Math.Min(pixelStartY, rasterProperties.Height - 1);

            // When the clamped envelope covers one cell, that cell is taken without a centre test.
            // A building smaller than a pixel still gets the pixel holding its envelope, even if
            // that cell's centre lies outside the building.
            if (pixelStartX == pixelEndX && pixelEndY == pixelStartY)
            {
                var coords = new RasterCoordinates
                {
                    X = pixelStartX,
                    Y = pixelEndY
                };
                list.Add(coords);

                return list;
            }

            IRelationalOperator relationalOperator = (IRelationalOperator)polygon;

            for (int x = pixelStartX; x <= pixelEndX; x++)
            {
                for (int y = pixelEndY; y <= pixelStartY; y++)
                {
                    // Centre of the cell in map units: column 2 with xMin 2000 and xStep 10 gives
                    // 2025, and row 1 with yMax 5000 and yStep 10 gives 4985.
                    double cellCenterX = xMin + (xStep * x) + 0.5 * xStep;
                    double cellCenterY = yMax - (yStep * y) - 0.5 * yStep;

                    IPoint point = GeometryUtils.CreatePoint(cellCenterX, cellCenterY, polygon.SpatialReference);
                    // Not disjoint means the centre is inside the polygon or on its boundary, so
                    // centres on the boundary count.
                    if (!relationalOperator.Disjoint(point))
                    {
                        var coords = new RasterCoordinates
                        {
                            X = x,
                            Y = y
                        };
                        list.Add(coords);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Structure that CreateMapping reads the Buildings element from; it is set once in the
        /// constructor.
        /// </summary>
        private readonly IFogStructure m_structure;

    }
}
