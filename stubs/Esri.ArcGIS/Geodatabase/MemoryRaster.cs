// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryRaster).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A one-band raster held as a grid of values, read from and written to an ESRI ASCII grid file
    /// (the format every GIS exchanges).
    /// </summary>
    public class MemoryRaster : IRaster2, IRasterProps, IRasterEdit, IRasterBandCollection, IRasterDataset2, IDataset, IGeoDataset
    {
        internal double[,] Values;
        private double m_xMin, m_yMin, m_cellSize;

        public MemoryRaster(string path, IWorkspace workspace, int width, int height, double xMin, double yMin, double cellSize, rstPixelType pixelType, ISpatialReference spatialReference)
        {
            FilePath = path;
            Workspace = workspace;
            Values = new double[width, height];
            m_xMin = xMin;
            m_yMin = yMin;
            m_cellSize = cellSize;
            PixelType = pixelType;
            SpatialReference = spatialReference;
            NoDataValue = -9999.0;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    Values[x, y] = -9999.0;
        }

        public string FilePath { get; }

        public static MemoryRaster ReadAsciiGrid(string path, IWorkspace workspace)
        {
            var header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var lines = File.ReadAllLines(path);
            int line = 0;
            while (line < lines.Length)
            {
                var parts = lines[line].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 2 || double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) break;
                header[parts[0]] = parts[1];
                line++;
            }
            int cols = int.Parse(header["ncols"], CultureInfo.InvariantCulture);
            int rows = int.Parse(header["nrows"], CultureInfo.InvariantCulture);
            double cell = double.Parse(header["cellsize"], CultureInfo.InvariantCulture);
            double x0 = header.ContainsKey("xllcorner") ? double.Parse(header["xllcorner"], CultureInfo.InvariantCulture) : double.Parse(header["xllcenter"], CultureInfo.InvariantCulture) - cell / 2;
            double y0 = header.ContainsKey("yllcorner") ? double.Parse(header["yllcorner"], CultureInfo.InvariantCulture) : double.Parse(header["yllcenter"], CultureInfo.InvariantCulture) - cell / 2;
            var raster = new MemoryRaster(path, workspace, cols, rows, x0, y0, cell, rstPixelType.PT_FLOAT, null);
            if (header.TryGetValue("NODATA_value", out var noData)) raster.NoDataValue = double.Parse(noData, CultureInfo.InvariantCulture);
            var values = string.Join(" ", lines.Skip(line)).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < values.Length && i < cols * rows; i++)
                raster.Values[i % cols, i / cols] = double.Parse(values[i], CultureInfo.InvariantCulture);
            return raster;
        }

        public void WriteAsciiGrid(string path)
        {
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("ncols " + Width);
                writer.WriteLine("nrows " + Height);
                writer.WriteLine("xllcorner " + m_xMin.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine("yllcorner " + m_yMin.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine("cellsize " + m_cellSize.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine("NODATA_value " + Convert.ToDouble(NoDataValue, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
                for (int y = 0; y < Height; y++)
                    writer.WriteLine(string.Join(" ", Enumerable.Range(0, Width).Select(x => Values[x, y].ToString("R", CultureInfo.InvariantCulture))));
            }
        }

        #region IRaster, IRaster2

        public int ResampleMethod { get; set; }
        public IRasterDataset RasterDataset => this;

        /// <summary>A block of float cells of that size, for Write.</summary>
        public IPixelBlock CreatePixelBlock(IPnt Size)
        {
            // The block is always float, whatever PixelType says; ArcObjects builds it in the
            // raster's own pixel type.
            return new MemoryPixelBlock(new float[(int)Size.X, (int)Size.Y]);
        }

        /// <summary>
        /// The block size is ignored in this stub, unlike ArcObjects, where it sets the size of the
        /// pixel blocks the cursor steps through.
        /// </summary>
        public IRasterCursor CreateCursorEx(IPnt pixelBlockSize)
        {
            return new MemoryRasterCursor(this);
        }

        public void PixelToMap(int column, int row, out double x, out double y)
        {
            x = m_xMin + (column + 0.5) * m_cellSize;
            y = m_yMin + (Height - row - 0.5) * m_cellSize;
        }

        public void MapToPixel(double x, double y, out int column, out int row)
        {
            column = (int)Math.Floor((x - m_xMin) / m_cellSize);
            row = (int)Math.Floor((m_yMin + Height * m_cellSize - y) / m_cellSize);
        }

        public object GetPixelValue(int iBand, int iColumn, int iRow)
        {
            if (iColumn < 0 || iRow < 0 || iColumn >= Width || iRow >= Height) return null;
            double value = Values[iColumn, iRow];
            // NoData gives null, and any other value comes back as a float whatever PixelType
            // says, while ArcObjects returns the pixel's own type.
            return value.Equals(Convert.ToDouble(NoDataValue, CultureInfo.InvariantCulture)) ? null : (object)(float)value;
        }

        #endregion

        #region IRasterProps

        public int Width { get => Values.GetLength(0); set => Resize(value, Height); }
        public int Height { get => Values.GetLength(1); set => Resize(Width, value); }

        /// <summary>
        /// Resizing keeps the cell size and lower-left corner, so the extent changes with the cell
        /// count, and added cells hold 0 rather than NoData; in ArcObjects, setting Width or Height
        /// on a raster keeps the extent and changes the cell size.
        /// </summary>
        private void Resize(int width, int height)
        {
            var values = new double[width, height];
            for (int x = 0; x < Math.Min(width, Width); x++)
                for (int y = 0; y < Math.Min(height, Height); y++)
                    values[x, y] = Values[x, y];
            Values = values;
        }

        public IEnvelope Extent
        {
            get
            {
                var envelope = new EnvelopeClass { SpatialReference = SpatialReference };
                envelope.PutCoords(m_xMin, m_yMin, m_xMin + Width * m_cellSize, m_yMin + Height * m_cellSize);
                return envelope;
            }
            set
            {
                m_xMin = value.XMin;
                m_yMin = value.YMin;
                if (Width > 0) m_cellSize = value.Width / Width;
            }
        }

        public rstPixelType PixelType { get; set; }
        public ISpatialReference SpatialReference { get; set; }
        public object NoDataValue { get; set; }

        public IPnt MeanCellSize()
        {
            var size = new PntClass();
            size.SetCoords(m_cellSize, m_cellSize);
            return size;
        }

        #endregion

        #region IRasterEdit, IRasterBandCollection

        public void Write(IPnt tlc, IPixelBlock pixelBlock)
        {
            var block = (MemoryPixelBlock)pixelBlock;
            int left = (int)tlc.X, top = (int)tlc.Y;
            for (int x = 0; x < block.Width; x++)
                for (int y = 0; y < block.Height; y++)
                    if (left + x < Width && top + y < Height)
                        Values[left + x, top + y] = Convert.ToDouble(block.Data.GetValue(x, y), CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the grid back to its file.</summary>
        public void Refresh()
        {
            if (!string.IsNullOrEmpty(FilePath)) WriteAsciiGrid(FilePath);
        }

        public int Count => 1;

        /// <summary>
        /// Any index gives the raster itself in this stub; ArcObjects returns the band at that
        /// index as an IRasterBand.
        /// </summary>
        public object Item(int Index) => this;

    public IEnumRasterBand Bands => new SingleBand(this);

    private sealed class SingleBand : IEnumRasterBand
    {
        private readonly object m_band;
        private bool m_done;

        public SingleBand(object band)
        {
            m_band = band;
        }

        public object Next()
        {
            if (m_done) return null;
            m_done = true;
            return m_band;
        }

        public void Reset()
        {
            m_done = false;
        }
    }

        #endregion

        #region IRasterDataset, IDataset

        public string Format => "AAIGrid";
        public IRaster CreateDefaultRaster() => this;
        public IRaster CreateFullRaster() => this;
        public string BrowseName { get; set; }
        public string Category => "Raster Dataset";
        /// <summary>
        /// Always null here, where ArcObjects gives the dataset's name object.
        /// </summary>
        public ESRI.ArcGIS.esriSystem.IName FullName => null;
        public string Name => Path.GetFileName(FilePath ?? string.Empty);
        public IEnumDataset Subsets => new EnumDatasetClass(new List<IDataset>());
        public esriDatasetType Type => esriDatasetType.esriDTRasterDataset;
        public IWorkspace Workspace { get; }
        public bool CanCopy() => false;
        public bool CanDelete() => true;
        public bool CanRename() => false;
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) => throw new NotSupportedException("A raster cannot be copied.");

        public void Delete()
        {
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }

        public void Rename(string Name) => throw new NotSupportedException("A raster cannot be renamed.");

        #endregion
    }
}
