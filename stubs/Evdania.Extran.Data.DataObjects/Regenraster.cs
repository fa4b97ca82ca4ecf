// Stands in for the maker's library Evdania.Extran.Data.DataObjects (rain raster repositories: ERegenrasterRepoType, RegenrasterRepositoryType, RegenrasterRepositoryFactory, RegenrasterRepository, RegenRaster).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NodaTime;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>How the rasters of a rain raster directory are stored.</summary>
    public enum ERegenrasterRepoType
    {
        Datei = 0,
        Hdf5 = 1
    }

    /// <summary>The storage kinds as the project tables write them.</summary>
    public enum RegenrasterRepositoryType
    {
        file = 0,
        hdf5 = 1
    }

    /// <summary>Creates the reader of a rain raster directory.</summary>
    public class RegenrasterRepositoryFactory
    {
        /// <summary>File extensions of HDF5 raster files.</summary>
        public static readonly string[] hdf_ext = { ".h5", ".hdf5", ".hdf" };

        public static RegenrasterRepositoryFactory Instance { get; } = new RegenrasterRepositoryFactory();

        /// <summary>
        /// A reader of the directory. The stand-in reads rasters stored as files (ESRI ASCII grids,
        /// one per interval, named by the interval's end as yyyyMMddHHmm, in the time of the
        /// given offset to UTC); HDF5 storage is refused.
        /// </summary>
        public RegenrasterRepository CreateRepository(string directory, ERegenrasterRepoType type, TimeSpan offsetToUtc, DateTimeZone zone)
        {
            if (type == ERegenrasterRepoType.Hdf5)
            {
                throw new InvalidDataException("HDF5-Regenraster werden nicht unterstützt: " + directory);
            }
            return new RegenrasterRepository(directory, offsetToUtc, zone);
        }
    }

    /// <summary>The ASCII grid rasters of a rain raster directory.</summary>
    public class RegenrasterRepository
    {
        private readonly string _directory;
        private readonly TimeSpan _offset;
        private readonly DateTimeZone _zone;
        private List<KeyValuePair<DateTime, string>> _files = new List<KeyValuePair<DateTime, string>>();
        private RegenRaster _summe;

        internal RegenrasterRepository(string directory, TimeSpan offsetToUtc, DateTimeZone zone)
        {
            _directory = directory;
            _offset = offsetToUtc;
            _zone = zone;
            Kommentar = string.Empty;
            Radarstandort = string.Empty;
            Koordinatenreferenzsystem = string.Empty;
        }

        public DateTime? RepositoryBegin { get; private set; }

        public DateTime? RepositoryEnd { get; private set; }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double CellSize { get; private set; }

        public int ColCount { get; private set; }

        public int RowCount { get; private set; }

        public string Kommentar { get; private set; }

        public string Radarstandort { get; private set; }

        public string Koordinatenreferenzsystem { get; private set; }

        /// <summary>
        /// Reads the period and grid of the directory from its files (times in the project's time
        /// zone when one is given); false when the directory holds no raster.
        /// </summary>
        public bool GetRepositoryInfo()
        {
            _files = new List<KeyValuePair<DateTime, string>>();
            if (string.IsNullOrEmpty(_directory) || !Directory.Exists(_directory))
            {
                return false;
            }
            foreach (string file in Directory.GetFiles(_directory, "*.asc"))
            {
                DateTime zeit;
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out zeit))
                {
                    _files.Add(new KeyValuePair<DateTime, string>(ToProjectTime(zeit), file));
                }
            }
            if (_files.Count == 0)
            {
                return false;
            }
            _files.Sort((a, b) => a.Key.CompareTo(b.Key));
            RepositoryBegin = _files.First().Key;
            RepositoryEnd = _files.Last().Key;
            RegenRaster first = RegenRaster.ReadAsciiFile(_files[0].Value);
            X = first.X;
            Y = first.Y;
            CellSize = first.CellSize;
            ColCount = first.ColCount;
            RowCount = first.RowCount;
            return true;
        }

        /// <summary>Sums the rasters of the period (begin exclusive, end inclusive); the grid bounds (-1: all) are kept for the caller.</summary>
        public void Read(DateTime begin, DateTime end, int colFrom, int colTo, int rowFrom, int rowTo)
        {
            if (_files.Count == 0)
            {
                GetRepositoryInfo();
            }
            _summe = null;
            foreach (var file in _files.Where(f => f.Key > begin && f.Key <= end))
            {
                RegenRaster raster = RegenRaster.ReadAsciiFile(file.Value);
                if (_summe == null)
                {
                    _summe = raster;
                }
                else
                {
                    _summe.Add(raster);
                }
            }
        }

        /// <summary>The sum of the rasters of the last Read; an empty raster when none fell in the period.</summary>
        public RegenRaster GetCumulativeRaster()
        {
            return _summe ?? new RegenRaster(ColCount, RowCount, X, Y, CellSize);
        }

        private DateTime ToProjectTime(DateTime local)
        {
            DateTime utc = local - _offset;
            if (_zone == null)
            {
                return utc;
            }
            return Instant.FromDateTimeUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc)).InZone(_zone).ToDateTimeUnspecified();
        }
    }

    /// <summary>A rain raster: values by column and row, its lower left corner and cell size.</summary>
    public class RegenRaster
    {
        private const double NoData = -9999.0;

        private readonly double[,] _werte;

        public RegenRaster(int colCount, int rowCount, double x, double y, double cellSize)
        {
            _werte = new double[colCount, rowCount];
            X = x;
            Y = y;
            CellSize = cellSize;
        }

        public int ColCount
        {
            get { return _werte.GetLength(0); }
        }

        public int RowCount
        {
            get { return _werte.GetLength(1); }
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double CellSize { get; private set; }

        public double this[int col, int row]
        {
            get { return _werte[col, row]; }
            set { _werte[col, row] = value; }
        }

        /// <summary>Shifts the raster's corner.</summary>
        public void Move(double dx, double dy)
        {
            X += dx;
            Y += dy;
        }

        /// <summary>Adds another raster of the same grid cell by cell; a no-data cell stays no data.</summary>
        public void Add(RegenRaster other)
        {
            for (int c = 0; c < Math.Min(ColCount, other.ColCount); c++)
            {
                for (int r = 0; r < Math.Min(RowCount, other.RowCount); r++)
                {
                    _werte[c, r] = _werte[c, r] < 0 || other[c, r] < 0 ? NoData : _werte[c, r] + other[c, r];
                }
            }
        }

        /// <summary>Reads an ESRI ASCII grid (rows from north to south).</summary>
        public static RegenRaster ReadAsciiFile(string file)
        {
            string[] lines = File.ReadAllLines(file);
            var header = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            for (; i < lines.Length && i < 6; i++)
            {
                string[] parts = lines[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                double wert;
                if (parts.Length != 2 || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out wert) || char.IsDigit(parts[0][0]) || parts[0][0] == '-')
                {
                    break;
                }
                header[parts[0]] = wert;
            }
            int cols = (int)header["ncols"], rows = (int)header["nrows"];
            double noData = header.ContainsKey("nodata_value") ? header["nodata_value"] : NoData;
            var raster = new RegenRaster(cols, rows, header["xllcorner"], header["yllcorner"], header["cellsize"]);
            var werte = string.Join(" ", lines.Skip(i)).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    double wert = double.Parse(werte[r * cols + c], NumberStyles.Float, CultureInfo.InvariantCulture);
                    raster[c, r] = wert == noData ? NoData : wert;
                }
            }
            return raster;
        }

        /// <summary>Writes the raster as an ESRI ASCII grid.</summary>
        public void SaveToAsciiFile(string file)
        {
            var text = new StringBuilder();
            text.AppendLine("ncols " + ColCount.ToString(CultureInfo.InvariantCulture));
            text.AppendLine("nrows " + RowCount.ToString(CultureInfo.InvariantCulture));
            text.AppendLine("xllcorner " + X.ToString(CultureInfo.InvariantCulture));
            text.AppendLine("yllcorner " + Y.ToString(CultureInfo.InvariantCulture));
            text.AppendLine("cellsize " + CellSize.ToString(CultureInfo.InvariantCulture));
            text.AppendLine("NODATA_value " + NoData.ToString(CultureInfo.InvariantCulture));
            for (int r = 0; r < RowCount; r++)
            {
                text.AppendLine(string.Join(" ", Enumerable.Range(0, ColCount).Select(c => _werte[c, r].ToString(CultureInfo.InvariantCulture))));
            }
            File.WriteAllText(file, text.ToString());
        }
    }
}
