/*
 * Writes integer grids as rasters, either as a single-band TIFF dataset through a raster workspace
 * or as an ASCII grid text file. CreateRaster derives the dataset's size and cell size from the
 * array dimensions and the extent. It then creates the dataset and sets the NoData value on its
 * band, and WriteValues copies the array into it block by block. Arrays are indexed [x, y], with
 * dimension 0 as the width. CreateAsciiRaster works on its own and writes the header and values
 * directly with a StreamWriter.
 */
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	internal class RasterWriter
	{
		/// <summary>
		/// Every dataset and raster written here uses 32-bit integer pixels, matching the int
		/// arrays.
		/// </summary>
		private const rstPixelType m_pixelType = rstPixelType.PT_LONG;
		private readonly ISpatialReference m_spatialReference;

		public RasterWriter(ISpatialReference spatialReference)
		{
			m_spatialReference = spatialReference;
		}

		/// <summary>
		/// Create a raster with the given values.
		/// </summary>
		/// <param name="rasterWorkspace">The workspace where the raster should be created.</param>
		/// <param name="name">The file name of the raster.</param>
		/// <param name="extent">The raster extent.</param>
		/// <param name="values">The values to write in a two dimensional array representing x and y values.</param>
		/// <param name="noDataValue">The value that marks all cells that are not defined.</param>
		public void CreateRaster(IRasterWorkspace2 rasterWorkspace, string name, IEnvelope extent, int[,] values, object noDataValue)
		{
			// Dimension 0 is the column count and dimension 1 the row count, so values[x, y] is
			// column x, row y.
			int width = values.GetLength(0);
			int height = values.GetLength(1);

			IRasterDataset rasterDataSet = CreateNewRasterDataSet(rasterWorkspace, name, extent, width, height);
			((IRasterProps) ((IRasterBandCollection) rasterDataSet).Item(0)).NoDataValue = noDataValue;

			// The full raster's extent, size and pixel type are set to match the dataset before
			// any values are written.
			IRaster newRasterLayer = ((IRasterDataset2) rasterDataSet).CreateFullRaster();

			var rasterProperties = (IRasterProps) newRasterLayer;
			rasterProperties.Extent = extent;
			rasterProperties.Height = height;
			rasterProperties.Width = width;
			rasterProperties.PixelType = m_pixelType;

			WriteValues(newRasterLayer, values);
		}

		/// <summary>
		/// Fills the raster one cursor block at a time. Each block's TopLeft pixel offset locates
		/// its slice of values, and the block's band-0 data is replaced and written back at that
		/// same position. Refresh is called once after all blocks are written.
		/// </summary>
		private void WriteValues(IRaster raster, int[,] values)
		{
			var rasterAccessible2 = (IRaster2) raster;
			var rasterEditWrite = (IRasterEdit) raster;

			IRasterCursor rasterCursor = rasterAccessible2.CreateCursorEx(null);

			do
			{
				var pixelBlock = (IPixelBlock3) rasterCursor.PixelBlock;
				int height = pixelBlock.Height;
				int width = pixelBlock.Width;
				int xOffSet = System.Convert.ToInt32(rasterCursor.TopLeft.X);
				int yOffSet = System.Convert.ToInt32(rasterCursor.TopLeft.Y);
				var pixelData = (System.Array) pixelBlock.get_PixelData(0);

				for (int xRow = 0; xRow < width; xRow++)
				{
					for (int yRow = 0; yRow < height; yRow++)
					{
						int val = values[(xOffSet + xRow), (yOffSet + yRow)];
						pixelData.SetValue(val, xRow, yRow);
					}
				}

				pixelBlock.set_PixelData(0, pixelData);
				IPnt pnt = rasterCursor.TopLeft;
				rasterEditWrite.Write(pnt, pixelBlock);
			} while (rasterCursor.Next());

			rasterEditWrite.Refresh();
			System.Runtime.InteropServices.Marshal.ReleaseComObject(rasterEditWrite);
		}

		private IRasterDataset CreateNewRasterDataSet(IRasterWorkspace2 rasterWorkspace,
			string rasterName, IEnvelope extent, int width, int height)
		{
			// Cell size is the extent divided by the pixel count on each axis; an extent 1000 wide
			// over 200 columns gives 5.
			double cellSizeX = extent.Width/width;
			double cellSizeY = extent.Height/height;

			var rasterDef = new RasterDefClass();
			IRasterStorageDef storageDef = new RasterStorageDefClass();
			var cellSize = new PntClass();
			cellSize.X = cellSizeX;
			cellSize.Y = cellSizeY;
			storageDef.CellSize = cellSize;
			storageDef.TileHeight = height;
			storageDef.TileWidth = width;
			rasterDef.SpatialReference = m_spatialReference;
			IPoint startPoint = new PointClass();
			// The dataset origin is the extent's lower-left corner.
			startPoint.PutCoords(extent.XMin, extent.YMin);

			// Creates one band in TIFF format with this writer's spatial reference.
			return rasterWorkspace.CreateRasterDataset(rasterName, "TIFF", startPoint, width, height,
				cellSizeX, cellSizeY, 1, m_pixelType, m_spatialReference, true);
		}

		/// <summary>
		/// Writes an ESRI ASCII grid: a six-line header, then one text line per row, with CELLSIZE
		/// taken from the x cell size.
		/// </summary>
		public void CreateAsciiRaster(string filePath, float[,] values, IEnvelope extent, int noDataValue)
		{
			int width = values.GetLength(0);
			int height = values.GetLength(1);
			double cellSizeX = extent.Width/width;
			double cellSizeY = extent.Height/height;

			using (var sw = new System.IO.StreamWriter(filePath))
			{
				sw.WriteLine(string.Format("NCOLS {0}", width));
				sw.WriteLine(string.Format("NROWS {0}", height));
				// Invariant culture keeps a point as the decimal separator whatever the machine's
				// locale.
				sw.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "XLLCORNER {0}", extent.XMin));
				sw.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "YLLCORNER {0}", extent.YMin));
				sw.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "CELLSIZE {0}", cellSizeX));
				sw.WriteLine(string.Format("NODATA_VALUE {0}", noDataValue));

				//Iterate all rows
				for (int yRow = 0; yRow < height; yRow++)
				{
					var rowString = new System.Text.StringBuilder();

					//Iterate through all cells in the row and add them to the row string
					for (int xRow = 0; xRow < width; xRow++)
					{
						// The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
						rowString.Append((int) values[xRow, yRow]);

						// Values are separated by single spaces, with no trailing space at the end
						// of a line.
						if (xRow < width - 1)
						{
							rowString.Append(" ");
						}
					}

					//After building the row, write it to the stream.
					sw.WriteLine(rowString.ToString());
				}
			}
		}
	}
}
