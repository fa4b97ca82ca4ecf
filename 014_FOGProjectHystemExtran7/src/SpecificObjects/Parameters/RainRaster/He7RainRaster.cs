/*
 * Wraps a row of rain raster parameters: each property reads or writes one named column through
 * Row and SetRowValue, and ID is the Name column. Setting RepoType, Directory or OffsetToUTC calls
 * GetRepositoryInfo. That method opens the raster repository in the directory and copies its time
 * span, origin, cell size, grid size, coordinate system and location back into the row, or clears
 * them when the repository gives no info. CreateCumulativeRaster opens the same repository for a
 * time window, builds a histogram of its cumulative cells and writes the shifted raster as an
 * ASCII file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster
{
    internal sealed class He7RainRaster : He7Parameter, IHe7RainRaster
    {
        public He7RainRaster(IFogRow row)
            : base(row)
        {
        }

        public He7RainRaster(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        
        public string Name
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Name");
            [DebuggerStepThrough]
            set => SetRowValue("Name", value, () => Name, null);
        }

        
        public string Comment
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Comments");
            [DebuggerStepThrough]
            set => SetRowValue("Comments", value, () => Comment, null);
        }

        
        /// <summary>
        /// Changing the repository type changes how the directory is read, so the setter stores the
        /// value first and then refreshes the derived metadata from the directory.
        /// </summary>
        public He7RainRasterRepoType? RepoType
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<He7RainRasterRepoType>("RepoType");
            [DebuggerStepThrough]
            set
            {
                SetRowValue("RepoType", value, () => RepoType, null);
                GetRepositoryInfo();
            }
        }

        
        public string Directory
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Directory");
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Directory", value, () => Directory, null);
                GetRepositoryInfo();
            }
        }

        
        public string Location
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Location");
            [DebuggerStepThrough]
            set => SetRowValue("Location", value, () => Location, null);
        }

        
        public string CoordinateSystem
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("CoordinateSystem");
            [DebuggerStepThrough]
            set => SetRowValue("CoordinateSystem", value, () => CoordinateSystem, null);
        }

        
        public double? X
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("X");
            [DebuggerStepThrough]
            set => SetRowValue("X", value, () => X, null);
        }

        
        public double? Y
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("Y");
            [DebuggerStepThrough]
            set => SetRowValue("Y", value, () => Y, null);
        }

        
        public double? XShift
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("XShift");
            [DebuggerStepThrough]
            set => SetRowValue("XShift", value, () => XShift, null);
        }

        
        public double? YShift
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("YShift");
            [DebuggerStepThrough]
            set => SetRowValue("YShift", value, () => YShift, null);
        }

        
        public short? Extension
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<short>("Extension");
            [DebuggerStepThrough]
            set => SetRowValue("Extension", value, () => Extension, null);
        }

        
        /// <summary>
        /// A null column reads as 0, which is also the value GetRepositoryInfo writes when no
        /// repository info is found; Rows behaves the same.
        /// </summary>
        public int Columns
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<int>("Columns") ?? 0;
            [DebuggerStepThrough]
            set => SetRowValue("Columns", value, () => Columns, null);
        }

        
        public int Rows
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<int>("Rows") ?? 0;
            [DebuggerStepThrough]
            set => SetRowValue("Rows", value, () => Rows, null);
        }

        
        public double? CellSize
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("CellSize");
            [DebuggerStepThrough]
            set => SetRowValue("CellSize", value, () => CellSize, null);
        }

        
        public DateTime? Begin
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<DateTime>("Begin");
            [DebuggerStepThrough]
            set => SetRowValue("Begin", value, () => Begin, null);
        }

        
        public DateTime? End
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<DateTime>("End");
            [DebuggerStepThrough]
            set => SetRowValue("End", value, () => End, null);
        }

        
        /// <summary>
        /// The column holds minutes: a stored 90 reads back as 1 h 30 min, and a null column reads
        /// as a zero offset.
        /// </summary>
        public TimeSpan OffsetToUTC
        {
            [DebuggerStepThrough]
            get => TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("OffsetToUTC") ?? 0);
            [DebuggerStepThrough]
            set
            {
                // The offset is passed to the repository factory, so the metadata is read again
                // once the new value is in the row.
                SetRowValue<TimeSpan?>("OffsetToUTC", value, () => OffsetToUTC, StandardRowValueFormatters.TIMESPAN_TO_MINUTES);
                GetRepositoryInfo();
            }
        }

        /// <summary>
        /// An unchanged row is marked Modified; rows in any other status keep it.
        /// </summary>
        void IFogParameterBuffer.SetModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
            {
                Row.RowStatus = FogRowStatuses.Modified;
            }
        }

        /// <summary>
        /// Name doubles as the identifier, so AssignId below renames the raster.
        /// </summary>
        public override string ID => Name;

        public override void AssignId(string newId)
        {
            Name = newId;
        }

        /// <summary>
        /// Does nothing when Directory is empty or is not an existing directory, so earlier
        /// metadata stays as it was. None of the properties it assigns call it back, so it cannot
        /// recurse. Any exception is swallowed, which can leave the row with only some of the
        /// values written.
        /// </summary>
        private void GetRepositoryInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(Directory)
                    || !FileSystemContext.Default.DirectoryExists(this.Directory))
                {
                    return;
                }

                // A null RepoType becomes the zero value and is then cast by number to the
                // repository type enum.
                var type = (ERegenrasterRepoType)RepoType.GetValueOrDefault();
                var rainRepository = RegenrasterRepositoryFactory.Instance.CreateRepository(Directory, type, this.OffsetToUTC, this.GetTimeZone());

                // The row is filled only when the factory returns a repository and that repository
                // reports that its info was read.
                if (rainRepository != null && rainRepository.GetRepositoryInfo())
                {
                    this.Begin = rainRepository.RepositoryBegin;
                    this.End = rainRepository.RepositoryEnd;
                    this.X = rainRepository.X;
                    this.Y = rainRepository.Y;
                    this.CellSize = rainRepository.CellSize;
                    this.Columns = rainRepository.ColCount;
                    this.Rows = rainRepository.RowCount;
                    this.CoordinateSystem = rainRepository.Koordinatenreferenzsystem;
                    this.Location = rainRepository.Radarstandort;

                    // An empty Kommentar keeps the comment already in the row instead of blanking
                    // it.
                    if (rainRepository.Kommentar.Any())
                    {
                        this.Comment = rainRepository.Kommentar;
                    }
                }
                else
                {
                    // Without usable repository info the derived fields are reset, while Name,
                    // Comment, RepoType, Directory, the shifts and Extension are kept.
                    this.Begin = null;
                    this.End = null;
                    this.X = null;
                    this.Y = null;
                    this.CellSize = null;
                    this.Columns = 0;
                    this.Rows = 0;
                    this.CoordinateSystem = null;
                    this.Location = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The repository is opened on this raster's own Directory; the directory argument only
        /// names the output folder. Cells below zero are left out of the histogram, and each kept
        /// cell is multiplied by 100, so a cumulative 0.5 is added as 50.
        /// </summary>
        public FOG.Project.Customization.DynamicResultHystogram CreateCumulativeRaster(string directory, string filename, DateTime begin, DateTime end, double xshift, double yshift)
        {

            var type = (ERegenrasterRepoType)RepoType.GetValueOrDefault();
            var rainRepository = RegenrasterRepositoryFactory.Instance.CreateRepository(Directory, type,
                this.OffsetToUTC, this.GetTimeZone());
            rainRepository.Read(begin, end, -1, -1, -1, -1);
            var cumulRaster = rainRepository.GetCumulativeRaster();

            FOG.Project.Customization.DynamicResultHystogram frequencies =
                new FOG.Project.Customization.DynamicResultHystogram();

            // The indexer takes the column first and the row second.
            for (int i = 0; i < cumulRaster.ColCount; ++i)
            {
                for (int j = 0; j < cumulRaster.RowCount; ++j)
                {
                    double value = cumulRaster[i, j];
                    if (value >= 0)
                    {
                        frequencies.AddValue(value * 100);
                    }
                }
            }

            // The shift is applied after the histogram is built, so it only moves the saved raster
            // and does not change the counted values.
            cumulRaster.Move(xshift, yshift);
            cumulRaster.SaveToAsciiFile(Path.Combine(directory, filename));

            return frequencies;
        }

        /// <summary>
        /// Follows the row's element to its project; a project that is not a
        /// FogHystemExtran7Project makes the cast throw InvalidCastException.
        /// </summary>
        private NodaTime.DateTimeZone GetTimeZone()
        {
            return ((FogHystemExtran7Project)((IFogElement)this.Row.Element).Project).TimeZone;
        }
    }
}
