using System.Collections.Generic;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	/// <summary>
	/// Shared raster reading and averaging for any key type, used by the building calculator.
	/// </summary>
	internal class QuickRainSeriesCalculatorHelper<T>
	{
		public void CalculateRainSeriesValuesForRaster(IRasterDataset rasterDataset, IRasterProps rasterProperties, int timeIndex, IDictionary<T, List<RasterCoordinates>> mapping, Dictionary<T, double[]> rainSeries, IFogProgressBar progressBar)
		{
			IRasterCursor cursor = ((IRaster2) ((IRasterDataset2) rasterDataset).CreateFullRaster()).CreateCursorEx(null);
			IPixelBlock3 block = null;

			// Indexed [column, row]; the raw pixel values are kept here, including no-data.
			var values = new int[rasterProperties.Width, rasterProperties.Height];

			progressBar.Initialize(Resources.READING_FROM_RASTER_PROGRESS, rasterProperties.Width * rasterProperties.Height);

			try
			{
				do
				{
					block = (IPixelBlock3) cursor.PixelBlock;
					int width = block.Width;
					int height = block.Height;
					// TopLeft is in pixel space: X is the block's first column, Y its first row.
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
							values[rasterPixelX, rasterPixelY] = pixelVal;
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

			int noData = NoDataHelper.GetNoDataValue(rasterProperties);
			
			foreach (KeyValuePair<T, List<RasterCoordinates>> pair in mapping)
			{
				T cellId = pair.Key;

				double result = 0;
				// A single pixel is taken as it is unless it is negative or no-data, which gives
				// zero; multi-pixel averages skip such values. An empty list gives zero.
				if (pair.Value.Count == 1)
				{
					var coordinates = new RasterCoordinates { X = pair.Value[0].X, Y = pair.Value[0].Y };
					result = values[coordinates.X, coordinates.Y];
					if (result < 0 || result == noData)
					{
						result = 0;
					}
				}
				else if(pair.Value.Count > 1)
				{
					int count = 0;
					foreach (RasterCoordinates coordinates in pair.Value)
					{
						int value = values[coordinates.X, coordinates.Y];
						if (value < 0 || value == noData)
						{
							continue;
						}

						result += value;
						count++;
					}

					// With exactly one valid pixel the sum is already its value; with none, the
					// result stays zero.
					if(count > 1)
					{
						result = result / count;
					}
				}
				rainSeries[cellId][timeIndex] = result * 0.1; // this moves intensity values from mm/h to mm/5min
			}
		}

	}
}
