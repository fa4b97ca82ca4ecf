/*
 * Computes the same 12-value series per model-cell ID as QuickRainSeriesCalculator, but gives each
 * feature exactly one raster cell: the one containing the centroid of its shape.
 * GetRainSeriesFromRasters builds this ID-to-cell mapping once against the grid of the prefix+"05"
 * raster. It then reads the rasters prefix+"05" through prefix+"60" in order and copies each
 * feature's pixel into slot i of its array. Features whose centroid lies outside the raster get no
 * mapping entry and so no series in the result.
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
	internal class QuickRainSeriesCalculatorAsInFog82 : IHe7RainSeries2DCalculator
	{
		public IDictionary<int, double[]> GetRainSeriesFromRasters(IRasterWorkspaceEx rasterWorkspace, IFeatureClass modelFeatureClass, IFogProgressBar progressBar)
		{
			progressBar.PrepareSimpleTaskSharing(13);

			// create mapping between model elements and raster cells
			string prefix = RasterPrefixProvider.GetRasterPrefix(rasterWorkspace);

		    // use raster layer with intensity 5mm/5min as dummy raster for coordinate calculations
		    IRasterDataset rasterDataset = rasterWorkspace.OpenRasterDataset(prefix + "05");
		    var rasterProperties = (IRasterProps)rasterDataset.CreateDefaultRaster();

		    Dictionary<int, RasterCoordinates> mapping;
			using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
			{
			    mapping = CreateMapping(modelFeatureClass, rasterProperties, childProgressBar);
			}

		    // initialize rain series to return
		    var result = new Dictionary<int, double[]>();
		    // Only IDs that passed the bounds check in CreateMapping get a zero-filled array, so
		    // the returned dictionary can have fewer entries than the feature class.
		    foreach (int cellId in mapping.Keys)
		    {
			    result.Add(cellId, Enumerable.Repeat(0.0, 12).ToArray());
		    }

		    // for each raster, determine values
		    int intervalMinutes = 5;
		    for (int i = 0; i < 12; i++)
		    {
			    int value = (i + 1) * intervalMinutes;
			    string rasterName = string.Format("{0}{1:D2}", prefix, value);

			    rasterDataset = rasterWorkspace.OpenRasterDataset(rasterName);
				using (IFogProgressBar childProgressBar = progressBar.CreateShareCoverer())
				{
					CalculateRainSeriesValuesForRaster(rasterDataset, rasterProperties, i, mapping, result, childProgressBar);
				}
		    }

			return result;
		}

		private Dictionary<int, RasterCoordinates> CreateMapping(IFeatureClass modelFeatureClass, IRasterProps rasterProperties, IFogProgressBar progressBar)
		{
			var mapping = new Dictionary<int, RasterCoordinates>();

			double xMin = rasterProperties.Extent.XMin;
			double xStep = (rasterProperties.Extent.Width) / rasterProperties.Width;
			double yMax = rasterProperties.Extent.YMax;
			double yStep = (rasterProperties.Extent.Height) / rasterProperties.Height;

			// attributes of interest are ID field and the shape
			string notNull = FogQueryConstructor.FieldIsNotNull("ID");
			var filter = GdbUtils.CreateQueryFilter(string.Empty, notNull);

			int idIndex = modelFeatureClass.FindField("ID");

			progressBar.Initialize(Resources.CREATING_MAPPING_PROGRESS, modelFeatureClass.FeatureCount(filter));
			using (var cursor = FOGCursor.MakeSearchCursor(modelFeatureClass, filter, recycling: true))
			{
				foreach (IFeature feature in cursor.Features)
				{
					progressBar.Step();
					int id = (int)feature.GetRowValue(idIndex);
					// The shape is used as stored, with no projection to the raster's spatial
					// reference, so its coordinates are compared directly with the raster extent.
					var area = (IArea)feature.Shape;

					IPoint centroid = area.Centroid;
					double centroidX = centroid.X;
					double centroidY = centroid.Y;

					// Floor maps the centroid to a cell. With xMin 2000, xStep 10 and centroid X
					// 2047 the column is 4. Rows count down from yMax, so yMax 5000, yStep 10 and
					// Y 4981 give row 1.
					int pixelCentroidX = (int)System.Math.Floor((centroidX - xMin) / xStep);
					int pixelCentroidY = (int)System.Math.Floor((yMax - centroidY) / yStep);

					// Floor makes a centroid just left of or above the raster negative, so these
					// four checks reject every cell outside the grid. A rejected feature is left
					// out of the mapping, and a repeated ID overwrites the earlier cell.
					if (pixelCentroidX >= 0 && pixelCentroidY >= 0 && pixelCentroidX < rasterProperties.Width && pixelCentroidY < rasterProperties.Height)
					{
						mapping[id] = new RasterCoordinates { X = pixelCentroidX, Y = pixelCentroidY };
					}
				}
			}
			return mapping;
		}

		private void CalculateRainSeriesValuesForRaster(IRasterDataset rasterDataset, IRasterProps rasterProperties, int timeIndex, IDictionary<int, RasterCoordinates> mapping, Dictionary<int, double[]> rainSeries, IFogProgressBar progressBar)
		{
			IRasterCursor cursor = ((IRaster2) ((IRasterDataset2) rasterDataset).CreateFullRaster()).CreateCursorEx(null);
			IPixelBlock3 block = null;

			// The grid is sized from the 05 raster, so each raster must match its dimensions for
			// top + x and left + y to stay in range.
			var values = new int[rasterProperties.Width, rasterProperties.Height];

			progressBar.Initialize(Resources.READING_FROM_RASTER_PROGRESS, rasterProperties.Width * rasterProperties.Height);

			int noData = NoDataHelper.GetNoDataValue(rasterProperties);

			try
			{
				do
				{
					block = (IPixelBlock3) cursor.PixelBlock;
					int width = block.Width;
					int height = block.Height;
					int top = System.Convert.ToInt32(cursor.TopLeft.X);
					int left = System.Convert.ToInt32(cursor.TopLeft.Y);

					// Read the actual raster data
					var rasterData = (System.Array) block.get_PixelData(0);

					for (int x = 0; x < width; x++)
					{
						for (int y = 0; y < height; y++)
						{
							progressBar.Step();

							int pixelVal = System.Convert.ToInt32(rasterData.GetValue(x, y));

							// since the cursor goes over all rasters, we calculate the raster x and y coords as
							int rasterPixelX = top + x;
							int rasterPixelY = left + y;

							// No-data, zero and negative pixels become 0, so a feature on such a
							// pixel gets 0 for this time step.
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
				} while (cursor.Next());
			}
			finally
			{
				CommonUtils.ReleaseComObject(block);
				CommonUtils.ReleaseComObject(cursor);
			}

			// Write data to rainSeries array
			foreach (KeyValuePair<int, RasterCoordinates> pair in mapping)
			{
				int cellId = pair.Key;

				var coordinates = new RasterCoordinates { X = pair.Value.X, Y = pair.Value.Y };
				// Each feature reads its one pixel directly with no averaging, so the stored value
				// is the pixel times 0.1; a pixel of 40 gives 4.0.
				double value = values[coordinates.X, coordinates.Y];

				rainSeries[cellId][timeIndex] = value * 0.1; // this moves intensity values from mm/h to mm/5min
			}
		}

	}
}
