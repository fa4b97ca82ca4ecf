/*
 * Reads band 0 of a raster into an int[width, height] array indexed by column, then row.
 */
using System;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	internal class RasterReader
	{
		public int[,] ReadRaster(IRaster raster)
		{
			var rasterProps = raster as IRasterProps;
			int[,] values = new int[rasterProps.Width, rasterProps.Height];

			IRasterCursor rasterCursor = ((IRaster2) raster).CreateCursorEx(null);
			IPixelBlock3 pixelBlock = null;
			try
			{
				do
				{
					pixelBlock = (IPixelBlock3) rasterCursor.PixelBlock;

					int height = pixelBlock.Height;
					int width = pixelBlock.Width;
					// The cursor walks the raster in pixel blocks, and TopLeft gives each block's
					// pixel offset, so block-local (x, y) lands at values[x offset + x, y offset +
					// y].
					int xOffSet = Convert.ToInt32(rasterCursor.TopLeft.X);
					int yOffSet = Convert.ToInt32(rasterCursor.TopLeft.Y);

					var pixelData = (Array) pixelBlock.get_PixelData(0);

					for (int xRow = 0; xRow < width; xRow++)
					{
						for (int yRow = 0; yRow < height; yRow++)
						{
							var readValue = Convert.ToInt32(pixelData.GetValue(xRow, yRow));
							values[xOffSet + xRow, yOffSet + yRow] = readValue;
						}
					}
				} while (rasterCursor.Next());
			}
			finally
			{
				// Released in finally so the COM references are freed even if reading throws; only
				// the last pixel block is still referenced here.
				CommonUtils.ReleaseComObject(pixelBlock);
				CommonUtils.ReleaseComObject(rasterCursor);
			}

			return values;
		}
	}
}
