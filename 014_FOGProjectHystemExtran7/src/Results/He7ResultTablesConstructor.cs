/*
 * Copies simulation statistics into four result tables, one each for manholes, pipes, inlets and
 * stormwater treatments. CopyResultValuesToTables runs one pass per kind, in that order. Each pass
 * first reads the model table to collect element ids, and for manholes and pipes also geometry
 * held in private dictionaries. It then asks SimulationResults for the statistics of each id,
 * gathers them in a dictionary keyed by entry type, and inserts rows into the matching result
 * table. Manhole and pipe rows also get derived values: levels relative to surface, top or bottom,
 * a pressure status and flow ratios. The pipe pass reads dry water levels from the manhole result
 * table that the manhole pass fills first.
 */
namespace FOG.Project.HystemExtran7.Results
{
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.Structure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps per-run state between a read-model step, a read-results step and a write step.
    /// SimulationManholes and SimulationPipes are created by the read-model methods and cleared and
    /// set to null by the write methods, so each write must follow its own read-model call.
    /// </summary>
    internal class He7ResultTablesConstructor
    {
        /// <summary>
        /// Elements looked up once in the constructor and used by the single-id lookups. The
        /// read-model and write methods instead index Structure again on each call.
        /// </summary>
        private readonly IFogElement manholeElement;
        /// <summary>
        /// Pipe element used to find the from and to manhole ids of one pipe.
        /// </summary>
        private readonly IFogElement pipeElement;
        /// <summary>
        /// Manhole result table, searched for a manhole's DryWaterLevel while pipe statistics are
        /// read. It is filled by the manhole pass.
        /// </summary>
        private readonly IFogElement manholeResultElement;

        /// <summary>
        /// Number of decimal places both operands are rounded to before a relative manhole level is
        /// computed.
        /// </summary>
        private const int DIGITS = 2;

        /// <summary>
        /// Ids collected by ReadModelManholes in table order: no empty ids and no duplicates.
        /// ReadManholeResults walks this list to query statistics.
        /// </summary>
        private List<string> ActualManholeIds { get; set; }
        /// <summary>
        /// Pipe geometry keyed by pipe id with culture-invariant, case-sensitive comparison. Filled
        /// by ReadModelPipes, consumed and then discarded by WritePipeResults.
        /// </summary>
        private Dictionary<string, SimplifiedPipeForResults> SimulationPipes { get; set; }
        /// <summary>
        /// Ids in the order ReadModelPipes first met them. ReadPipeResults walks this list.
        /// </summary>
        private List<string> ActualPipeIds { get; set; }
        /// <summary>
        /// All ids returned by the inlet element. Set by ReadModelInlets before ReadInletResults
        /// runs.
        /// </summary>
        private List<string> ActualInletIds { get; set; }
        /// <summary>
        /// All ids returned by the stormwater treatment element. Set by
        /// ReadModelStormwaterTreatments before ReadStormwaterTreatmentResults runs.
        /// </summary>
        private List<string> ActualStormwaterTreatmentIds { get; set; }

        /// <summary>
        /// Element container indexed by name. Every table this class reads or writes is reached
        /// through it.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Resolves three elements by name at construction, so changing Structure later does not
        /// change these three fields.
        /// </summary>
        public He7ResultTablesConstructor(IFogStructure structure)
        {
            Structure = structure;
            manholeElement = Structure["Manhole"];
            pipeElement = Structure["Pipe"];
            manholeResultElement = Structure["ResultsManhole"];
        }

        /// <summary>
        /// Manhole geometry keyed by manhole id, used to turn absolute water levels into relative
        /// ones. It is only valid between ReadModelManholes and the end of
        /// WriteManholeResutsToTables, which clears it.
        /// </summary>
        private Dictionary<string, He7SimplifiedManholeForResults> SimulationManholes { get; set; }
        /// <summary>
        /// Source of the per-element statistics and of ResultFunction. When it is null,
        /// CopyResultValuesToTables does nothing.
        /// </summary>
        public IHe7SimulationResults SimulationResults { get; set; }
        /// <summary>
        /// Guard checked once at the start of CopyResultValuesToTables. The read methods call
        /// SimulationResults without checking it again.
        /// </summary>
        private bool IsResultUndefined
        {
            get
            {
                return SimulationResults == null;
            }
        }

        #region ReadingPart

        /// <summary>
        /// Builds a map from manhole id to named statistic values. Ids whose statistics come back
        /// null get no entry at all, so WriteManholeResutsToTables writes no row for them. Every
        /// value is stored as float? so that one dictionary type serves all element kinds; integer
        /// statistics are turned back into int? when written.
        /// </summary>
        private Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> ReadManholeResults(
            IFogProgressBar progressBar)
        {
            var result =
                new Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>>();
            // The bar is sized to the number of ids. It only advances for ids that return
            // statistics, so it may stop short of full when some are missing.
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, ActualManholeIds.Count);
            foreach (var manholeId in ActualManholeIds)
            {
                // One query to the simulation results per manhole id.
                var simulationStatistic = SimulationResults.ReadStaticManholeResults(manholeId);

                if (simulationStatistic != null)
                {
                    // A fresh inner dictionary per id. If an id repeated, the later statistics
                    // would replace the earlier ones, but ReadModelManholes already removes
                    // duplicates.
                    result[manholeId] = new Dictionary<FOGHystemExtranEntryType, float?>();
                    result[manholeId][FOGHystemExtranEntryType.MaxManholeWaterLevel] = //Scheitelstau max Wasserspiegel im Schacht
                        (float?)simulationStatistic.MaxWaterLevel;
                    result[manholeId][FOGHystemExtranEntryType.MaxManholeOverflowVolume] = //Scheitelstau max Überlaufvolumen
                        (float?)simulationStatistic.MaxOverflow;
                    result[manholeId][FOGHystemExtranEntryType.ManholeOverflowDuration] = //Scheitelstau Überstaudauer
                        (float?)simulationStatistic.OverflowDuration;
                    result[manholeId][FOGHystemExtranEntryType.ManholeFillingDuration] =
                        (float?)simulationStatistic.FillingDuration;
                    result[manholeId][FOGHystemExtranEntryType.ManholeOverflowVolumeEnd] =
                        (float?)simulationStatistic.OverflowEnd;
                    result[manholeId][FOGHystemExtranEntryType.Runoff2D] =
                        (float?)simulationStatistic.Runoff2D;
                    result[manholeId][FOGHystemExtranEntryType.Inflow2D] =
                        (float?)simulationStatistic.Inflow2D;
                    result[manholeId][FOGHystemExtranEntryType.ManholeRunoff2DDirect] =
                        (float?)simulationStatistic.Runoff2DDirect;
                    result[manholeId][FOGHystemExtranEntryType.ManholeInflow2DDirect] =
                        (float?)simulationStatistic.Inflow2DDirect;
                    result[manholeId][FOGHystemExtranEntryType.Runoff2DNetMax] =
                        (float?)simulationStatistic.Runoff2DNetMax;
                    result[manholeId][FOGHystemExtranEntryType.Runoff2DNetMin] =
                        (float?)simulationStatistic.Runoff2DNetMin;
                    // Stored under ManholeDwfWaterlevel. The write step puts it in the
                    // DryWaterLevel column, and the pipe pass later reads that column back through
                    // GetManholeDryWeatherLevels.
                    result[manholeId][FOGHystemExtranEntryType.ManholeDwfWaterlevel] =
                        (float?)simulationStatistic.DryWeaterWaterLevel;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzFillingFrequency] =
                        (float?)simulationStatistic.LzFillingFrequency;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzOverflowFrequency] =
                        (float?)simulationStatistic.LzOverflowFrequency;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzFloodingFrequency] =
                        (float?)simulationStatistic.LzFloodingFrequency;
                    // State classes and counts are kept as float here. WriteManholeResutsToTables
                    // casts them back to int?, which drops any fraction: 2.7f is written as 2.
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzStateClassOverflow] =
                        simulationStatistic.LzStateClassOverflow;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzStateClassFlooding] =
                        simulationStatistic.LzStateClassFlooding;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzAllowedOverflowFrequency] =
                        (float?)simulationStatistic.LzAllowedFloodingFrequency;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzOverflowCount] =
                        simulationStatistic.LzOverflowCount;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzEceedingAllowedOverflowCout] =
                        simulationStatistic.LzExceedingAllowedOverflowCount;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzMaxOverflowVolume] =
                        (float?)simulationStatistic.LzMaxOverflowVolume;
                    result[manholeId][FOGHystemExtranEntryType.ManholeLzAverageOverflowVolume] =
                        (float?)simulationStatistic.LzAverageOverflowVolume;

                    progressBar.Step();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a map from pipe id to named statistic values. For each pipe it also looks up the
        /// dry water levels of its two end manholes in the manhole result table, so this must run
        /// after WriteManholeResutsToTables has inserted those rows.
        /// </summary>
        private Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> ReadPipeResults(
            IFogProgressBar progressBar)
        {
            var result =
                new Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>>();
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, ActualPipeIds.Count);
            foreach (var pipeId in ActualPipeIds)
            {
                var levels = GetManholeLevels(pipeId);

                // The entry is created before the null check. A pipe with no statistics therefore
                // still reaches WritePipeResults with an empty inner dictionary, and every lookup
                // there yields null.
                result[pipeId] = new Dictionary<FOGHystemExtranEntryType, float?>();
                var simulationStatistic = SimulationResults.ReadStaticPipeResults(pipeId);

                if (simulationStatistic != null)
                {
                    result[pipeId] = new Dictionary<FOGHystemExtranEntryType, float?>();
                    double? fromDwl;
                    double? toDwl;
                    // Runs three table searches per pipe: the pipe row, then one manhole result
                    // row for each end. A missing pipe or manhole leaves the matching output null.
                    GetManholeDryWeatherLevels(pipeId, out fromDwl, out toDwl);

                    result[pipeId][FOGHystemExtranEntryType.MaxPipeFlow] =
                        (float?)simulationStatistic.MaxFlow;
                    result[pipeId][FOGHystemExtranEntryType.MaxPipeUpperWaterLevel] =
                        (float?)simulationStatistic.FromManholeMaxWaterLevel;
                    result[pipeId][FOGHystemExtranEntryType.MaxPipeLowerWaterLevel] =
                        (float?)simulationStatistic.ToManholeMaxWaterLevel;
                    result[pipeId][FOGHystemExtranEntryType.MaxPipeVelocity] =
                        (float?)simulationStatistic.MaxVelocity;
                    // The flow is stored multiplied by 1000; a null flow stays null.
                    // WritePipeResults multiplies by 0.001 again when it computes QdryByQfull, so
                    // the two factors cancel there.
                    result[pipeId][FOGHystemExtranEntryType.PipeDwfFlow] =
                        1000f*(float?) simulationStatistic.DryWeatherFlow;
                    result[pipeId][FOGHystemExtranEntryType.PipeDwfVelocity] =
                        (float?)simulationStatistic.DryWeatherVelocity;
                    // These two values do not come from the pipe statistics. They are the
                    // DryWaterLevel values of the from and to manholes, read from the manhole
                    // result table.
                    result[pipeId][FOGHystemExtranEntryType.MaxPipeDwfUpperWaterLevel] =
                        (float?)fromDwl;
                    result[pipeId][FOGHystemExtranEntryType.MaxPipeDwfLowerWaterLevel] =
                        (float?)toDwl;
                    result[pipeId][FOGHystemExtranEntryType.PipeDesignCapacity] =
                        (float?)simulationStatistic.FlowRateAtMaxFillingRate;
                    result[pipeId][FOGHystemExtranEntryType.PipeDesignVelocity] =
                        (float?)simulationStatistic.VelocityAtMaxFillingRate;
                    result[pipeId][FOGHystemExtranEntryType.PipeStabilityIndex] =
                        (float?)simulationStatistic.StabilityIndex;
                    result[pipeId][FOGHystemExtranEntryType.PipeFroudeNumber] =
                        (float?)simulationStatistic.FroudeNumber;
                    result[pipeId][FOGHystemExtranEntryType.PipeLowerCapacityUtilization] =
                        (float?)simulationStatistic.LowerCapacityUtilization;
                    result[pipeId][FOGHystemExtranEntryType.PipeUpperCapacityUtilization] =
                        (float?)simulationStatistic.UpperCapacityUtilization;
                    result[pipeId][FOGHystemExtranEntryType.PipeTimeWithSedimentationPercent] =
                        (float?)simulationStatistic.TimeWithSedimentationPercent;
                    result[pipeId][FOGHystemExtranEntryType.PipeRunoffVolumeAtEnd] =
                        (float?)simulationStatistic.RunoffVolumenAtEnd;

                    progressBar.Step();
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the two direct 2D values for each inlet id. Ids with null statistics are left
        /// out of the map and so get no result row.
        /// </summary>
        private Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> ReadInletResults(
            IFogProgressBar progressBar)
        {
            var result =
                new Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>>();
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, ActualInletIds.Count);
            foreach (var inletId in ActualInletIds)
            {
                var simulationStatistic = SimulationResults.ReadStaticInletResults(inletId);

                if (simulationStatistic != null)
                {
                    result[inletId] = new Dictionary<FOGHystemExtranEntryType, float?>();

                    result[inletId][FOGHystemExtranEntryType.InletInflow2DDirect] =
                        (float?)simulationStatistic.Inflow2DDirect;
                    result[inletId][FOGHystemExtranEntryType.InletRunoff2DDirect] =
                        (float?)simulationStatistic.Runoff2DDirect;

                    progressBar.Step();
                }
            }

            return result;
        }

        /// <summary>
        /// Collects six values for each stormwater treatment id. Ids whose statistics are null are
        /// left out of the map.
        /// </summary>
        private Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> ReadStormwaterTreatmentResults(
            IFogProgressBar progressBar)
        {
            var result =
                new Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>>();
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING,
                ActualStormwaterTreatmentIds.Count);
            foreach (var stormwaterTreatmentId in ActualStormwaterTreatmentIds)
            {
                // The explicit cast throws InvalidCastException if the returned object does not
                // implement IHe7NativeStormwaterTreatmentResults. A null result passes the cast
                // and is skipped below.
                var simulationStatistic =
                    (IHe7NativeStormwaterTreatmentResults)
                        SimulationResults.ReadStaticStormwaterTreatmentResults(stormwaterTreatmentId);

                if (simulationStatistic != null)
                {
                    result[stormwaterTreatmentId] = new Dictionary<FOGHystemExtranEntryType, float?>();

                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentSurfaceRunoff] =
                        (float?)simulationStatistic.SurfaceRunoff;
                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentInfiltration] =
                        (float?)simulationStatistic.Infiltration;
                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentResidualVolume] =
                        (float?)simulationStatistic.ResidualVolume;
                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentMaxVolume] =
                        (float?)simulationStatistic.MaxVolume;
                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentSewerRunoff] =
                        (float?)simulationStatistic.SewerRunoff;
                    result[stormwaterTreatmentId][FOGHystemExtranEntryType.StormwaterTreatmentInflow] =
                        (float?)simulationStatistic.Inflow;

                    progressBar.Step();
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the surface levels of a pipe's two end manholes in three searches: the pipe row by
        /// PipeID, then one manhole row for each end. If the pipe is not found, both levels stay
        /// null, and a manhole that is not found leaves its own level null.
        /// </summary>
        private ManholeLevels GetManholeLevels(string pipeId)
        {
            var manholeLevel = new ManholeLevels
            {
                ToSurfaceLevel = null,
                FromSurfaceLevel = null
            };

            // The filter matches PipeID against a one-element list, so the search is meant to hit
            // a single pipe. Only the first matching row is used.
            var idFilter = FogQueryConstructor.IdFieldInList(pipeElement, "PipeID",
                new List<string>
                {
                    pipeId
                });

            // Only the two manhole id columns are requested from the table.
            var pipeFields = FogQueryConstructor.MakeFieldsList(pipeElement, false, false,
                new[]
                {
                    "FromManholeID",
                    "ToManholeID"
                });
            var filter = GdbUtils.CreateQueryFilter(pipeFields, idFilter);

            // The cursor is disposed by the using block on every path, including the early return
            // when no row matches.
            using (var c = FOGCursor.MakeSearchCursor(pipeElement, filter, true))
            {
                if (!c.GetNext())
                {
                    return manholeLevel;
                }

                // The values are cast straight to string. The manhole search below then filters on
                // them as ids.
                var fromManhole = (string)pipeElement.GetRowValue(c.CurrentRow, "FromManholeID");
                var toManhole = (string)pipeElement.GetRowValue(c.CurrentRow, "ToManholeID");

                double? surfaceLevel;
                // Calls the overload that takes a manhole id and an out parameter. The same local
                // receives both results in turn and is copied into the result after each call.
                GetManholeLevels(fromManhole, out surfaceLevel);
                manholeLevel.FromSurfaceLevel = surfaceLevel;
                GetManholeLevels(toManhole, out surfaceLevel);
                manholeLevel.ToSurfaceLevel = surfaceLevel;
            }

            return manholeLevel;
        }

        /// <summary>
        /// Same pipe search as GetManholeLevels. For each end manhole it reads DryWaterLevel from
        /// the manhole result table instead of SurfaceLevel from the model table. Both outputs are
        /// set to null first, so callers get null whenever the pipe or a manhole row is missing.
        /// </summary>
        private void GetManholeDryWeatherLevels(string pipeId, out double? fromDryWeatherLevel,
            out double? toDryWeatherLevel)
        {
            fromDryWeatherLevel = null;
            toDryWeatherLevel = null;
            var idFilter = FogQueryConstructor.IdFieldInList(pipeElement, "PipeID",
                new List<string>
                {
                    pipeId
                });

            var pipeFields = FogQueryConstructor.MakeFieldsList(pipeElement, false, false,
                new[]
                {
                    "FromManholeID",
                    "ToManholeID"
                });
            var filter = GdbUtils.CreateQueryFilter(pipeFields, idFilter);

            // Only the first matching pipe row is read. The cursor is released when the block
            // ends, even on the early return.
            using (var cursor = FOGCursor.MakeSearchCursor(pipeElement, filter, true))
            {
                if (!cursor.GetNext())
                {
                    return;
                }

                var fromManhole = (string)pipeElement.GetRowValue(cursor.CurrentRow, "FromManholeID");
                var toManhole = (string)pipeElement.GetRowValue(cursor.CurrentRow, "ToManholeID");

                // Each end is looked up separately. One end can have a value while the other stays
                // null.
                GetManholeDryWeatherLevels(fromManhole, out fromDryWeatherLevel);
                GetManholeDryWeatherLevels(toManhole, out toDryWeatherLevel);
            }
        }

        /// <summary>
        /// Reads the nullable SurfaceLevel of one manhole from the model manhole table. The output
        /// stays null when no row matches or when the column is empty.
        /// </summary>
        private void GetManholeLevels(string manholeId, out double? surfaceLevel)
        {
            surfaceLevel = null;
            var idFilter = FogQueryConstructor.IdFieldInList(manholeElement, "ManholeID",
                new List<string>
                {
                    manholeId
                });

            var manholeFields = FogQueryConstructor.MakeFieldsList(manholeElement, false, false,
                new[] { "SurfaceLevel" });
            var filter = GdbUtils.CreateQueryFilter(manholeFields, idFilter);

            // Only the first row with this ManholeID is used if several exist.
            using (var c = FOGCursor.MakeSearchCursor(manholeElement, filter, true))
            {
                if (!c.GetNext())
                {
                    return;
                }

                surfaceLevel = manholeElement.GetNullableRowValue<double>(c.CurrentRow, "SurfaceLevel");
            }
        }

        /// <summary>
        /// Reads DryWaterLevel for one manhole from the manhole result table. It returns null when
        /// the manhole has no result row yet.
        /// </summary>
        private void GetManholeDryWeatherLevels(string manholeId, out double? dryWeaterLevel)
        {
            dryWeaterLevel = null;
            var idFilter = FogQueryConstructor.IdFieldInList(manholeResultElement, "ManholeID",
                new List<string>
                {
                    manholeId
                });

            var manholeFields = FogQueryConstructor.MakeFieldsList(manholeResultElement, false, false,
                new[] { "DryWaterLevel" });
            var filter = GdbUtils.CreateQueryFilter(manholeFields, idFilter);

            // If the table holds more than one row for this manhole id, the first row the cursor
            // returns wins.
            using (var c = FOGCursor.MakeSearchCursor(manholeResultElement, filter, true))
            {
                if (!c.GetNext())
                {
                    return;
                }

                dryWeaterLevel = manholeResultElement.GetNullableRowValue<double>(c.CurrentRow, "DryWaterLevel");
            }
        }

        /// <summary>
        /// Copies four nullable columns from one model manhole row into a lightweight object. The
        /// parameter shadows the field of the same name, so the values come from the element the
        /// caller passes in. Empty columns become null here rather than zero, so the relative-level
        /// helpers can skip them.
        /// </summary>
        private He7SimplifiedManholeForResults CreateManholeForResults(IFogElement manholeElement, IRow manholeRow)
        {
            var result = new He7SimplifiedManholeForResults
            {
                TopLevel = manholeElement.GetNullableRowValue<double>(manholeRow, "TopLevel"),
                BottomLevel = manholeElement.GetNullableRowValue<double>(manholeRow, "BottomLevel"),
                SurfaceLevel = manholeElement.GetNullableRowValue<double>(manholeRow, "SurfaceLevel"),
                IsOutlet = manholeElement.GetNullableRowValue<bool>(manholeRow, "Outlet")
            };
            return result;
        }

        /// <summary>
        /// Pipe geometry used for the pressure test and the above-bottom levels. Missing values are
        /// replaced by 0, or by 1 for PipeType, in ReadModelPipes, so these properties are never
        /// null.
        /// </summary>
        private class SimplifiedPipeForResults
        {
            public double FromLevel { get; set; }
            public double ToLevel { get; set; }
            public double Height { get; set; }
            public int PipeType { get; set; }
        }

        /// <summary>
        /// Holds the two levels read by the top and bottom helpers. Null means the model row had no
        /// value.
        /// </summary>
        private class SimplifiedManholeForResults
        {
            public double? TopLevel { get; set; }
            public double? BottomLevel { get; set; }
        }

        /// <summary>
        /// Adds the surface level and the outlet flag. GetManholeLevelRelativeToSurface casts to
        /// this type, so every manhole passed to it must be an instance of it.
        /// </summary>
        private class He7SimplifiedManholeForResults : SimplifiedManholeForResults
        {
            public double? SurfaceLevel { get; set; }
            public bool? IsOutlet { get; set; }
        }
        #endregion

        #region ResultsRelated

        /// <summary>
        /// Returns surface minus water level, with both operands rounded to DIGITS places first. It
        /// returns null if either is missing. Example: surface 101.236 becomes 101.24 and level
        /// 100.004f becomes 100.0, giving 1.24. The result is positive while the water stays below
        /// the surface.
        /// </summary>
        private double? GetManholeLevelRelativeToSurface(float? level, SimplifiedManholeForResults manhole)
        {
            if (!level.HasValue)
                return null;

            // A manhole of the base type would make this cast throw InvalidCastException. The only
            // caller passes entries from SimulationManholes, which always hold the derived type.
            var surfaceLevel = ((He7SimplifiedManholeForResults)manhole).SurfaceLevel;
            if (!surfaceLevel.HasValue)
                return null;

            // Rounding each operand before subtracting keeps the difference on the same
            // two-decimal grid as the inputs. It also removes noise from turning the float into a
            // double.
            var relative =
                Convert.ToDouble(Math.Round(surfaceLevel.Value, DIGITS) - Math.Round(Convert.ToDouble(level), DIGITS));

            return relative;
        }

        /// <summary>
        /// Returns top level minus water level, both rounded to DIGITS places, or null if either is
        /// missing. Example: top 100.50 and level 99.20 give 1.30. A negative result means the
        /// water rose above the top level.
        /// </summary>
        private double? GetManholeLevelRelativeToTop(float? level, SimplifiedManholeForResults manhole)
        {
            if (!level.HasValue)
                return null;

            if (!manhole.TopLevel.HasValue)
                return null;

            var relative =
                Convert.ToDouble(Math.Round(manhole.TopLevel.Value, DIGITS) - Math.Round(Convert.ToDouble(level), DIGITS));

            return relative;
        }

        /// <summary>
        /// Returns water level minus bottom level, the reverse order of the other two helpers, so
        /// the result is the depth above the bottom. Example: level 98.75 and bottom 97.30 give
        /// 1.45. It returns null if either value is missing.
        /// </summary>
        private double? GetManholeLevelRelativeToBottom(float? level, SimplifiedManholeForResults manhole)
        {
            if (!level.HasValue)
                return null;

            if (!manhole.BottomLevel.HasValue)
                return null;

            var relative = Math.Round(Convert.ToDouble(level), DIGITS) - Math.Round(manhole.BottomLevel.Value, DIGITS);

            return relative;
        }
        #endregion

        /// <summary>
        /// Entry point. The progress bar is split into four shares, and each using block creates a
        /// coverer for one pass and disposes it afterwards. Manholes must come before pipes,
        /// because the pipe pass reads dry water levels from the manhole result rows.
        /// </summary>
        public void CopyResultValuesToTables(IFogProgressBar progressBar)
        {
            // With no simulation results, nothing is read or written and the bar is left
            // untouched.
            if (IsResultUndefined)
                return;

            progressBar.PrepareSimpleTaskSharing(4);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                LoadManholeCurrentResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                LoadPipeCurrentResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                LoadInletCurrentResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                LoadStormwaterTreatmentCurrentResults(shareCoverer);
        }

        /// <summary>
        /// Three steps that share one third each of this pass's progress: read model manholes, read
        /// their statistics, then insert result rows. The order is required because each step uses
        /// the state the previous one set.
        /// </summary>
        private void LoadManholeCurrentResults(IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(3);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                ReadModelManholes(shareCoverer);
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> resultValues;
            using (var shareCoverer = progressBar.CreateShareCoverer())
                resultValues = ReadManholeResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                WriteManholeResutsToTables(resultValues, shareCoverer);
        }

        /// <summary>
        /// Same three-step pattern for pipes. ReadModelPipes must fill SimulationPipes before
        /// WritePipeResults, which writes no row for a pipe missing from that dictionary.
        /// </summary>
        private void LoadPipeCurrentResults(IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(3);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                ReadModelPipes(shareCoverer);
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> resultValues;
            using (var shareCoverer = progressBar.CreateShareCoverer())
                resultValues = ReadPipeResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                WritePipeResults(resultValues, shareCoverer);
        }

        /// <summary>
        /// Same three-step pattern for inlets. Inlets keep no geometry, only the id list.
        /// </summary>
        private void LoadInletCurrentResults(IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(3);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                ReadModelInlets(shareCoverer);
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> resultValues;
            using (var shareCoverer = progressBar.CreateShareCoverer())
                resultValues = ReadInletResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                WriteInletResults(resultValues, shareCoverer);
        }

        /// <summary>
        /// Same three-step pattern for stormwater treatments, which also keep only an id list.
        /// </summary>
        private void LoadStormwaterTreatmentCurrentResults(IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(3);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                ReadModelStormwaterTreatments(shareCoverer);
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> resultValues;
            using (var shareCoverer = progressBar.CreateShareCoverer())
                resultValues = ReadStormwaterTreatmentResults(shareCoverer);
            using (var shareCoverer = progressBar.CreateShareCoverer())
                WriteStormwaterTreatmentResults(resultValues, shareCoverer);
        }

        /// <summary>
        /// Inserts one row per map entry into the manhole result table. Besides the raw statistics
        /// it writes derived fields: LzExceeding, levels relative to surface, top and bottom, and
        /// an end volume routed to OverflowEnd or RunoffOutfall depending on the outlet flag.
        /// SimulationManholes is emptied and set to null at the end, so a second call needs a new
        /// ReadModelManholes first.
        /// </summary>
        private void WriteManholeResutsToTables(Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> statisticsById,
            IFogProgressBar progressBar)
        {
            IFogElement manholesTable = Structure["ResultsManhole"];

            var esriTable = manholesTable.ESRITable;
            // A single insert cursor serves the whole loop and is disposed when the block ends.
            using (var c = FOGCursor.MakeInsertCursor(esriTable, true))
            {
                var count = 0;
                progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, statisticsById.Count);
                foreach (var entry in statisticsById)
                {
                    // A new buffer per entry, so no value from a previous manhole carries over.
                    var rowBuffer = GdbUtils.CreateRowBuffer(esriTable);
                    var manholeId = entry.Key;
                    manholesTable.SetRowValue(rowBuffer, "ManholeID", manholeId);

                    float? maxWaterLevel;
                    // TryGetValue sets the out variable to null when the key is absent, so a
                    // missing statistic is written as a null column value.
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxManholeWaterLevel, out maxWaterLevel);
                    manholesTable.SetRowValue(rowBuffer, "MaxWaterLevel", maxWaterLevel);
                    float? maxOverflow;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxManholeOverflowVolume, out maxOverflow);
                    manholesTable.SetRowValue(rowBuffer, "MaxOverflow", maxOverflow);
                    float? overflowDuration;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeOverflowDuration, out overflowDuration);
                    manholesTable.SetRowValue(rowBuffer, "OverflowDuration", overflowDuration);
                    float? fillingDuration;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeFillingDuration, out fillingDuration);
                    manholesTable.SetRowValue(rowBuffer, "FillingDuration", fillingDuration);
                    float? runoff2D;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.Runoff2D, out runoff2D);
                    manholesTable.SetRowValue(rowBuffer, "Runoff2D", runoff2D);
                    float? inflow2D;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.Inflow2D, out inflow2D);
                    manholesTable.SetRowValue(rowBuffer, "Inflow2D", inflow2D);
                    float? runoff2DDirect;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeRunoff2DDirect, out runoff2DDirect);
                    manholesTable.SetRowValue(rowBuffer, "Runoff2DDirect", runoff2DDirect);
                    float? inflow2DDirect;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeInflow2DDirect, out inflow2DDirect);
                    manholesTable.SetRowValue(rowBuffer, "Inflow2DDirect", inflow2DDirect);
                    float? runoff2DNetMax;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.Runoff2DNetMax, out runoff2DNetMax);
                    manholesTable.SetRowValue(rowBuffer, "Runoff2DNetMax", runoff2DNetMax);
                    float? runoff2DNetMin;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.Runoff2DNetMin, out runoff2DNetMin);
                    manholesTable.SetRowValue(rowBuffer, "Runoff2DNetMin", runoff2DNetMin);
                    float? dryWaterLevel;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeDwfWaterlevel, out dryWaterLevel);
                    manholesTable.SetRowValue(rowBuffer, "DryWaterLevel", dryWaterLevel);
                    float? lzFillingFrequency;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzFillingFrequency, out lzFillingFrequency);
                    manholesTable.SetRowValue(rowBuffer, "LzFillingFrequency", lzFillingFrequency);
                    float? lzOverflowFrequency;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzOverflowFrequency,
                        out lzOverflowFrequency);
                    manholesTable.SetRowValue(rowBuffer, "LzOverflowFrequency", lzOverflowFrequency);
                    float? lzAllowedOverflowFrequesncy;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzAllowedOverflowFrequency, out lzAllowedOverflowFrequesncy);
                    manholesTable.SetRowValue(rowBuffer, "LzAllowedOverflowFrequency", lzAllowedOverflowFrequesncy);
                    float? lzFloodingFrequency;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzFloodingFrequency,
                        out lzFloodingFrequency);
                    manholesTable.SetRowValue(rowBuffer, "LzFloodingFrequency", lzFloodingFrequency);
                    float? lzStateClassOverflow;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzStateClassOverflow,
                        out lzStateClassOverflow);
                    // The float is narrowed to int? for an integer column. Null stays null and any
                    // fraction is truncated toward zero.
                    manholesTable.SetRowValue(rowBuffer, "LzStateClassOverflow", (int?)lzStateClassOverflow);
                    float? lzStateClassFlooding;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzStateClassFlooding,
                        out lzStateClassFlooding);
                    manholesTable.SetRowValue(rowBuffer, "LzStateClassFlooding", (int?)lzStateClassFlooding);
                    float? lzOverflowCount;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzOverflowCount, out lzOverflowCount);
                    manholesTable.SetRowValue(rowBuffer, "LzOverflowCount", (int?)lzOverflowCount);
                    float? lzExceededOverflowCount;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzEceedingAllowedOverflowCout,
                        out lzExceededOverflowCount);
                    manholesTable.SetRowValue(rowBuffer, "LzExceedingAllowedOverflowCount",
                        (int?)lzExceededOverflowCount);
                    float? lzMaxOverflowVolume;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzMaxOverflowVolume, out lzMaxOverflowVolume);
                    manholesTable.SetRowValue(rowBuffer, "LzMaxOverflow", lzMaxOverflowVolume);
                    float? lzAverageOverflowVolume;
                    entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeLzAverageOverflowVolume,
                        out lzAverageOverflowVolume);
                    manholesTable.SetRowValue(rowBuffer, "LzAverageOverflow", lzAverageOverflowVolume);
                    // True when the overflow frequency is strictly greater than the allowed one.
                    // Example: 0.5 against 0.2 gives true, and equal values give false. When
                    // either value is missing, the column is set to null.
                    if (lzOverflowFrequency.HasValue && lzAllowedOverflowFrequesncy.HasValue)
                    {
                        var isExceedingLz = lzOverflowFrequency.Value > lzAllowedOverflowFrequesncy.Value;
                        manholesTable.SetRowValue(rowBuffer, "LzExceeding", isExceedingLz);
                    }
                    else
                    {
                        manholesTable.SetRowValue(rowBuffer, "LzExceeding", null);
                    }

                    // Geometry-based fields are only written for manholes found in
                    // SimulationManholes. Otherwise those columns are not set.
                    if (manholeId != null &&
                        SimulationManholes.TryGetValue(manholeId, out var manholeForResults) &&
                        manholeForResults != null)
                    {
                        // The relative levels are written only when ResultFunction is neither DIFF
                        // nor SUM. For those two functions the four columns are left unset.
                        if (SimulationResults.ResultFunction != He7ResultFunction.DIFF &&
                            SimulationResults.ResultFunction != He7ResultFunction.SUM)
                        {
                            manholesTable.SetRowValue(rowBuffer, "RelativeMaxWaterLevelSurface",
                                GetManholeLevelRelativeToSurface(maxWaterLevel, manholeForResults));
                            manholesTable.SetRowValue(rowBuffer, "RelativeMaxWaterLevelTop",
                                GetManholeLevelRelativeToTop(maxWaterLevel, manholeForResults));
                            manholesTable.SetRowValue(rowBuffer,
                                "RelativeMaxWaterLevelBottom",
                                GetManholeLevelRelativeToBottom(maxWaterLevel, manholeForResults));
                            // The dry water level is only expressed relative to the bottom level.
                            // For this field no relative value to surface or top is computed.
                            manholesTable.SetRowValue(rowBuffer,
                                "DryWaterLevelBottom",
                                GetManholeLevelRelativeToBottom(dryWaterLevel, manholeForResults));
                        }

                        // The same end volume goes to one of two columns depending on the outlet
                        // flag, and the other column is set to null. If the flag is null, neither
                        // column is set.
                        if (manholeForResults.IsOutlet != null)
                        {
                            if (!manholeForResults.IsOutlet.Value)
                            {
                                float? overflowVolumeEnd;
                                entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeOverflowVolumeEnd,
                                    out overflowVolumeEnd);
                                manholesTable.SetRowValue(rowBuffer, "OverflowEnd", overflowVolumeEnd);
                                manholesTable.SetRowValue(rowBuffer, "RunoffOutfall", null);
                            }
                            else
                            {
                                float? overflowVolumeEnd;
                                entry.Value.TryGetValue(FOGHystemExtranEntryType.ManholeOverflowVolumeEnd,
                                    out overflowVolumeEnd);
                                manholesTable.SetRowValue(rowBuffer, "RunoffOutfall", overflowVolumeEnd);
                                manholesTable.SetRowValue(rowBuffer, "OverflowEnd", null);
                            }
                        }
                    }

                    // The row is inserted even when parts of it were skipped above. Only the
                    // columns that were set carry values.
                    c.InsertRow(rowBuffer);
                    count++;
                    // Every 30th row the Windows Forms message queue is pumped so the UI can
                    // repaint and update the progress bar during long inserts.
                    if (count % 30 == 0)
                        Application.DoEvents();
                    progressBar.Step();
                }
            }

            // Frees the geometry map once the rows are written. Any later use before
            // ReadModelManholes runs again would hit a null reference.
            SimulationManholes.Clear();
            SimulationManholes = null;
        }

        /// <summary>
        /// Scans the whole model manhole table and builds both SimulationManholes and
        /// ActualManholeIds. Rows with an empty or null ManholeID are skipped. For a repeated id
        /// only the first row is kept, so the list and the map always hold the same ids.
        /// </summary>
        private void ReadModelManholes(IFogProgressBar progressBar)
        {
            // Both collections are replaced on each call, so results from an earlier run do not
            // leak into this one.
            SimulationManholes = new Dictionary<string, He7SimplifiedManholeForResults>(StringComparer.InvariantCulture);
            ActualManholeIds = new List<string>();
            var manholes = Structure["Manhole"];
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, manholes.RowCount);
            using (var nC = FOGCursor.MakeSearchCursor(manholes.ESRITable, null, true))
            {
                foreach (var reach in nC.Rows)
                {
                    var manholeId = manholes.GetRowValue<string>(reach, "ManholeID");
                    // The bar is sized to the row count but only steps for accepted rows. Skipped
                    // or duplicate rows leave it short of full.
                    if (!string.IsNullOrEmpty(manholeId) && !SimulationManholes.ContainsKey(manholeId))
                    {
                        SimulationManholes[manholeId] =
                            CreateManholeForResults(manholes, reach);
                        ActualManholeIds.Add(manholeId);
                        progressBar.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Scans the model pipe table and keeps the first row per non-empty PipeID. Its ids go into
        /// ActualPipeIds and its geometry into SimulationPipes. Unlike the manhole scan, the bar
        /// steps once per row read, so it reaches full.
        /// </summary>
        private void ReadModelPipes(IFogProgressBar progressBar)
        {
            SimulationPipes = new Dictionary<string, SimplifiedPipeForResults>(StringComparer.InvariantCulture);
            ActualPipeIds = new List<string>();
            var pipes = Structure["Pipe"];
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, pipes.RowCount);
            using (var nC = FOGCursor.MakeSearchCursor(pipes.ESRITable, null, true))
            {
                foreach (var reach in nC.Rows)
                {
                    var pipeId = pipes.GetRowValue<string>(reach, "PipeID");
                    if (!string.IsNullOrEmpty(pipeId) && !SimulationPipes.ContainsKey(pipeId))
                    {
                        // Missing FromLevel, ToLevel or Diameter become 0, and a missing Type
                        // becomes 1. The Diameter column is stored as Height and used as the pipe
                        // height in the pressure test.
                        SimulationPipes[pipeId] = new SimplifiedPipeForResults
                        {
                            FromLevel = pipes.GetNullableRowValue<double>(reach, "FromLevel") ?? 0,
                            ToLevel = pipes.GetNullableRowValue<double>(reach, "ToLevel") ?? 0,
                            Height = pipes.GetNullableRowValue<double>(reach, "Diameter") ?? 0,
                            PipeType = pipes.GetNullableRowValue<int>(reach, "Type") ?? 1
                        };
                        ActualPipeIds.Add(pipeId);
                    }

                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Takes every id the inlet element returns, in the returned order. Nothing is filtered
        /// here; empty ids are skipped later when rows are written.
        /// </summary>
        private void ReadModelInlets(IFogProgressBar progressBar)
        {
            var inlets = Structure["Inlets"];
            ActualInletIds = inlets.GetAllIds(progressBar).ToList();
        }

        /// <summary>
        /// Takes every id the StormwaterTreatment element returns. Empty ids are skipped when rows
        /// are written.
        /// </summary>
        private void ReadModelStormwaterTreatments(IFogProgressBar progressBar)
        {
            var stormwaterTreatments = Structure["StormwaterTreatment"];
            ActualStormwaterTreatmentIds = stormwaterTreatments.GetAllIds(progressBar).ToList();
        }

        /// <summary>
        /// Inserts one row per pipe that has an entry in the map and geometry in SimulationPipes.
        /// Beside the raw statistics it writes depths above the manhole bottom and below the top, a
        /// pressure status, and the ratios of maximum and dry weather flow to design capacity.
        /// SimulationPipes is cleared and set to null afterwards.
        /// </summary>
        private void WritePipeResults(Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> statisticsById,
            IFogProgressBar progressBar)
        {
            IFogElement pipesTable = Structure["ResultsPipe"];
            var esriTable = pipesTable.ESRITable;
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, statisticsById.Count);
            using (var c = FOGCursor.MakeInsertCursor(esriTable, true))
            {
                var count = 0;
                foreach (var entry in statisticsById)
                {
                    var rowBuffer = GdbUtils.CreateRowBuffer(esriTable);
                    var pipeId = entry.Key;
                    SimplifiedPipeForResults simplifiedPipe;
                    // Pipes without geometry, or with an empty id, produce no row and do not
                    // advance the progress bar.
                    if (!string.IsNullOrEmpty(pipeId) && SimulationPipes.TryGetValue(pipeId, out simplifiedPipe))
                    {
                        var fromLevel = simplifiedPipe.FromLevel;
                        var toLevel = simplifiedPipe.ToLevel;
                        var height = simplifiedPipe.Height;
                        var pipeType = simplifiedPipe.PipeType;
                        // The id goes to the ElementID column here, while the manhole and inlet
                        // tables use ManholeID and InletID.
                        pipesTable.SetRowValue(rowBuffer, "ElementID", pipeId);
                        pipesTable.SetRowValue(rowBuffer, "Type", pipeType);
                        float? maxFlow;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeFlow, out maxFlow);
                        float? maxVelocity;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeVelocity, out maxVelocity);
                        float? dryWeatherFlow;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeDwfFlow, out dryWeatherFlow);
                        float? dryWeatherVelocity;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeDwfVelocity, out dryWeatherVelocity);
                        float? maxPipeDwfUpperWaterLevel;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeDwfUpperWaterLevel,
                            out maxPipeDwfUpperWaterLevel);
                        float? maxPipeDwfLowerWaterLevel;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeDwfLowerWaterLevel,
                            out maxPipeDwfLowerWaterLevel);
                        float? upperWaterLevel;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeUpperWaterLevel, out upperWaterLevel);
                        float? lowerWaterLevel;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.MaxPipeLowerWaterLevel, out lowerWaterLevel);
                        float? designCapacity;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeDesignCapacity, out designCapacity);
                        float? designVelocity;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeDesignVelocity, out designVelocity);
                        float? lowerCapacityUtilization;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeLowerCapacityUtilization, out lowerCapacityUtilization);
                        float? upperCapacityUtilization;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeUpperCapacityUtilization, out upperCapacityUtilization);
                        float? stabilityIndex;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeStabilityIndex, out stabilityIndex);
                        float? froudNumber;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeFroudeNumber, out froudNumber);
                        float? timeWithSedimentationPercent;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeTimeWithSedimentationPercent, out timeWithSedimentationPercent);
                        float? runoffVolumeAtEnd;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.PipeRunoffVolumeAtEnd, out runoffVolumeAtEnd);

                        pipesTable.SetRowValue(rowBuffer, "MaxFlow", maxFlow);
                        pipesTable.SetRowValue(rowBuffer, "MaxVelocity", maxVelocity);
                        pipesTable.SetRowValue(rowBuffer, "DryWeatherFlow", dryWeatherFlow);
                        pipesTable.SetRowValue(rowBuffer, "DryWeatherWaterLevel", dryWeatherVelocity);
                        pipesTable.SetRowValue(rowBuffer, "DryWeatherFromManholeWaterLevel",
                            maxPipeDwfUpperWaterLevel);
                        pipesTable.SetRowValue(rowBuffer, "DryWeatherToManholeWaterLevel",
                            maxPipeDwfLowerWaterLevel);
                        pipesTable.SetRowValue(rowBuffer, "FromManholeMaxWaterLevel", upperWaterLevel);
                        pipesTable.SetRowValue(rowBuffer, "ToManholeMaxWaterLevel", lowerWaterLevel);
                        pipesTable.SetRowValue(rowBuffer, "FlowRateAtMaxFillingRate", designCapacity);
                        pipesTable.SetRowValue(rowBuffer, "VelocityAtMaxFillingRate", designVelocity);
                        pipesTable.SetRowValue(rowBuffer, "LowerCapacityUtilization", lowerCapacityUtilization);
                        pipesTable.SetRowValue(rowBuffer, "UpperCapacityUtilization", upperCapacityUtilization);
                        pipesTable.SetRowValue(rowBuffer, "StabilityIndex", (int?) stabilityIndex);
                        pipesTable.SetRowValue(rowBuffer, "FroudeNumber", froudNumber);
                        pipesTable.SetRowValue(rowBuffer, "TimeWithSedimentationPercent",
                            timeWithSedimentationPercent);
                        pipesTable.SetRowValue(rowBuffer, "RunoffVolumeAtEnd", runoffVolumeAtEnd);
                        // The manhole-relative levels are only computed when ResultFunction is
                        // neither DIFF nor SUM. Otherwise the four columns are not set.
                        if (SimulationResults.ResultFunction != He7ResultFunction.DIFF &&
                            SimulationResults.ResultFunction != He7ResultFunction.SUM)
                        {
                            // Runs three more table searches per pipe to get the surface levels of
                            // both end manholes.
                            var levels = GetManholeLevels(pipeId);
                            float? fromMhlMaxWl = null;
                            float? fromMhlRelativeToTop = null;
                            if (upperWaterLevel != null)
                            {
                                // The depth above the pipe's FromLevel. Example: water level 101.2
                                // with FromLevel 100.0 gives 1.2. Below it, surface 102.0 minus
                                // 101.2 gives 0.8 below the top. The second value is computed only
                                // when the surface level is known.
                                fromMhlMaxWl = upperWaterLevel.Value - (float)fromLevel;
                                if (levels.FromSurfaceLevel != null)
                                {
                                    fromMhlRelativeToTop = (float)levels.FromSurfaceLevel -
                                                           upperWaterLevel.Value;
                                }
                            }

                            float? toMhlMaxWl = null;
                            float? toMhlRelativeToTop = null;
                            if (lowerWaterLevel != null)
                            {
                                // Same calculation at the lower end, using ToLevel and the surface
                                // level of the to manhole.
                                toMhlMaxWl = lowerWaterLevel.Value - (float)toLevel;
                                if (levels.ToSurfaceLevel != null)
                                {
                                    toMhlRelativeToTop = (float)levels.ToSurfaceLevel -
                                                         lowerWaterLevel.Value;
                                }
                            }

                            pipesTable.SetRowValue(rowBuffer, "FromManholeMaxWaterLevelAboveBottom", fromMhlMaxWl);
                            pipesTable.SetRowValue(rowBuffer, "ToManholeMaxWaterLevelAboveBottom", toMhlMaxWl);
                            pipesTable.SetRowValue(rowBuffer, "FromManholeMaxWaterLevelBelowTop",
                                fromMhlRelativeToTop);
                            pipesTable.SetRowValue(rowBuffer, "ToManholeMaxWaterLevelBelowTop", toMhlRelativeToTop);
                        }

                        // Pressure test: the pipe counts as under pressure when either end's water
                        // level is higher than the invert plus the height. Example: FromLevel
                        // 100.0, ToLevel 99.5 and height 0.6 give limits 100.6 and 100.1, so an
                        // upper level of 100.7 counts as pressurized. The higher invert is
                        // compared with the upper level and the lower invert with the lower level.
                        var maxLevel = Math.Max(fromLevel, toLevel);
                        var minLevel = Math.Min(fromLevel, toLevel);
                        var pressurized = Convert.ToDouble(upperWaterLevel) > maxLevel + height ||
                                          Convert.ToDouble(lowerWaterLevel) > minLevel + height;

                        pipesTable.SetRowValue(rowBuffer, "Status",
                            pressurized
                                ? HystemExtran7.Properties.Resources.RESULT_STATUS_UNDER_PRESSURE
                                : HystemExtran7.Properties.Resources.RESULT_STATUS_NORMAL);
                        // Computed only when the design capacity is positive, which avoids
                        // dividing by zero or by a negative value. Example: 0.3 over 0.6 gives
                        // 0.5.
                        float? qMaxByQFull = null;
                        if (designCapacity != null && Convert.ToDouble(designCapacity) > 0 && maxFlow != null)
                        {
                            qMaxByQFull = (float)maxFlow / (float)designCapacity;
                        }

                        pipesTable.SetRowValue(rowBuffer, "QmaxByQfull", qMaxByQFull);

                        float? qDryByQFull = null;
                        if (designCapacity != null && Convert.ToDouble(designCapacity) > 0 && dryWeatherFlow != null)
                        {
                            // The factor 0.001 cancels the factor 1000 applied in ReadPipeResults.
                            // Example: a raw dry weather flow of 0.006 was stored as 6, and 0.001
                            // × 6 / 0.6 gives 0.01, the raw flow divided by the capacity.
                            qDryByQFull = (float)0.001 * dryWeatherFlow / designCapacity;
                        }

                        pipesTable.SetRowValue(rowBuffer, "QdryByQfull", qDryByQFull);

                        c.InsertRow(rowBuffer);
                        count++;
                        if (count % 30 == 0)
                            Application.DoEvents();
                        progressBar.Step();
                    }
                }
            }

            // Frees the pipe geometry. WritePipeResults cannot be called again until
            // ReadModelPipes rebuilds the map.
            SimulationPipes.Clear();
            SimulationPipes = null;
        }

        /// <summary>
        /// Inserts one row per non-empty inlet id with its two direct 2D values. A value missing
        /// from the inner dictionary is written as null.
        /// </summary>
        private void WriteInletResults(
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> statisticsById,
            IFogProgressBar progressBar)
        {
            IFogElement inletsResultsElement = Structure["ResultsInlet"];
            var esriTable = inletsResultsElement.ESRITable;
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, statisticsById.Count);
            // One insert cursor for all rows. The UI is pumped every 30 inserted rows, as in the
            // other writers.
            using (var c = FOGCursor.MakeInsertCursor(esriTable, true))
            {
                var count = 0;
                foreach (var entry in statisticsById)
                {
                    var rowBuffer = GdbUtils.CreateRowBuffer(esriTable);
                    var inletId = entry.Key;
                    if (!string.IsNullOrEmpty(inletId))
                    {
                        inletsResultsElement.SetRowValue(rowBuffer, "InletID", inletId);
                        float? runoff2DDirect;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.InletRunoff2DDirect, out runoff2DDirect);
                        float? inflow2DDirect;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.InletInflow2DDirect, out inflow2DDirect);
                        inletsResultsElement.SetRowValue(rowBuffer, "Runoff2DDirect", runoff2DDirect);
                        inletsResultsElement.SetRowValue(rowBuffer, "Inflow2DDirect", inflow2DDirect);
                        c.InsertRow(rowBuffer);
                        count++;
                        if (count % 30 == 0)
                            Application.DoEvents();
                        progressBar.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one row per non-empty stormwater treatment id, writing its six values into the
        /// German-named columns of the result table.
        /// </summary>
        private void WriteStormwaterTreatmentResults(
            Dictionary<string, Dictionary<FOGHystemExtranEntryType, float?>> statisticsById,
            IFogProgressBar progressBar)
        {
            IFogElement stormwaterTreatmentsResultsElement =
                Structure["ResultsStormwaterTreatment"];
            var esriTable = stormwaterTreatmentsResultsElement.ESRITable;
            progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, statisticsById.Count);
            // A single buffer is created before the loop. All seven columns are set again for each
            // entry before it is inserted, so each row carries only its own values.
            var rowBuffer = GdbUtils.CreateRowBuffer(esriTable);
            using (var c = FOGCursor.MakeInsertCursor(esriTable, true))
            {
                foreach (var entry in statisticsById)
                {
                    var stormwaterTreatmentId = entry.Key;
                    if (!string.IsNullOrEmpty(stormwaterTreatmentId))
                    {
                        // The treatment id goes to the Name column of this table.
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "Name", stormwaterTreatmentId);
                        float? surfaceRunoff;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentSurfaceRunoff,
                            out surfaceRunoff);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "AbflussOberflaeche", surfaceRunoff);
                        float? infiltration;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentInfiltration, out infiltration);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "Versickerung", infiltration);
                        float? residualVolume;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentResidualVolume, out residualVolume);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "Restvolumen", residualVolume);
                        float? maxVolume;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentMaxVolume, out maxVolume);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "MaxVolumen", maxVolume);
                        float? sewerRunoff;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentSewerRunoff, out sewerRunoff);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "AbflussKanal", sewerRunoff);
                        float? inflow;
                        entry.Value.TryGetValue(FOGHystemExtranEntryType.StormwaterTreatmentInflow, out inflow);
                        stormwaterTreatmentsResultsElement.SetRowValue(rowBuffer, "Zufluss", inflow);
                        c.InsertRow(rowBuffer);
                        progressBar.Step();
                    }
                }
            }
        }
        
        /// <summary>
        /// Surface levels of a pipe's two end manholes as returned by GetManholeLevels(string).
        /// Each is null when the pipe, the manhole or the column value is missing.
        /// </summary>
        private class ManholeLevels
        {
            public double? FromSurfaceLevel { get; set; }
            public double? ToSurfaceLevel { get; set; }
        }
    }
}
