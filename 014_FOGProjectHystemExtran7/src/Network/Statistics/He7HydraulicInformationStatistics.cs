/*
 * Builds the hydraulic summary figures for the network statistics: the lowest and highest pipe end
 * levels, the total pipe length, the total pipe volume, and the lowest and highest manhole top
 * levels. CollectStatisticsData reads channel pipes through a search cursor and keeps its running
 * values in locals. The cursor covers only the selection when CalculateForSelectionOnly is set. It
 * then calls AddManholeTopLevels, which reads the manholes with a second cursor and adds its entry
 * to the same dictionary. Levels are rounded to NetworkPrecision, length and volume to two
 * decimals, and a level with no data is reported as the NA resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network.Statistics;
using FOG.Project.Objects.RowDataset;
using FOG.Common;
using FOG.Project.HystemExtran7;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    internal class He7HydraulicInformationStatistics : NetworkStatisticsItem
    {
        #region Ctor

        /// <summary>
        /// Ctor. with name for tree node and layer names
        /// </summary>
        public He7HydraulicInformationStatistics()
            : base(Resources.HYDRAULIC_INFORMATION)
        {
            ResultName = Resources.HYDRAULICS_GROUP;
        }

        #endregion Ctor

        /// <summary>
        /// gets or sets the precision of all network statistic items
        /// </summary>
        public int NetworkPrecision { get; set; }


        #region interface impl.


        /// <summary>
        /// Returns a dictionary keyed by resource strings. MANHOLE_TOP_LEVELS and PIPE_LEVELS each
        /// map to a two-element array of lowest and highest values, while PIPE_LENGTH and VOLUME
        /// map to single rounded numbers.
        /// </summary>
        public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
        {
            Dictionary<string, object> items = new Dictionary<string, object>();

            // Both stay null until a pipe with a level is read, so an empty or level-less
            // selection reports NA instead of a misleading 0.
            double? lowestLevel = null;
            double? highestLevel = null;
            double totalLength = 0;
            double totalVolume = 0;

            IFogElement pipesLayerDescription = structure[StructureConstants.Pipes.ELEMENT_NAME];

            // The where clause compares the structure type field to the numeric value of
            // HePipeStructureType.Channel, because the "d" format writes the enum as an integer;
            // only those pipes are read.
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty,
                string.Format("{0}={1:d}", pipesLayerDescription.Fields.FindESRIName(He7StructureConstants.Pipes.STRUCTURE_TYPE), HePipeStructureType.Channel));
            // The cursor is disposed when the using block ends, but the filter is released
            // separately after it.
            using (var pipesCursor = FOGCursor.MakeSearchCursor(pipesLayerDescription.ESRIFeatureLayer, filter, true, CalculateForSelectionOnly ? CursorOptions.Selected : CursorOptions.All))
            {
                // One calculator per call, reused for every pipe that has no stored area.
                He7CrossSectionCalculator crossSectionCalculator = new He7CrossSectionCalculator(structure);

                // Once an area is missing, this turns false and no further areas are read, so the
                // volume stays at the -1 marker for the rest of the loop.
                bool crossSectionsValid = true;

                foreach (IFeature pipeFeature in pipesCursor.Features)
                {
                    double? fromLevel = pipesLayerDescription.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.FROM_LEVEL);
                    double? toLevel = pipesLayerDescription.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.TO_LEVEL);

                    var storedLength = pipesLayerDescription.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.LENGTH);
                    // A missing length counts as 0, so the pipe adds nothing to length or volume,
                    // but its levels are still used.
                    var laenge = storedLength.HasValue ? storedLength.GetValueOrDefault() : 0.0;
                    totalLength += laenge;

                    if (crossSectionsValid)
                    {
                        double area = double.NaN;

                        // A stored area takes precedence; the calculator is only asked when the
                        // stored value is null and a cross-section type is set.
                        var storedArea = pipesLayerDescription.GetNullableRowValue<double>(pipeFeature, He7StructureConstants.Pipes.CROSS_SECTION_AREA);
                        if (storedArea.HasValue)
                        {
                            area = storedArea.Value;
                        }
                        else
                        {
                            var csType = pipesLayerDescription.GetRowValue<string>(pipeFeature, He7StructureConstants.Pipes.CROSS_SECTION_TYPE);

                            if (!string.IsNullOrEmpty(csType))
                            {
                                var calculatedArea = crossSectionCalculator.GetArea(pipeFeature);
                                area = calculatedArea.HasValue ? calculatedArea.GetValueOrDefault() : double.NaN;
                            }
                        }

                        // NaN means no area could be found: no stored value, no cross-section
                        // type, or a null result from the calculator. Example: areas 0.5 and 0.8
                        // with lengths 100 and 50 give 0.5*100 + 0.8*50 = 90; if a third pipe has
                        // no area, the total becomes -1.
                        if (!double.IsNaN(area))
                        {
                            totalVolume += area * laenge;
                        }
                        else
                        {
                            // discard volume
                            totalVolume = -1;
                            crossSectionsValid = false;
                        }
                    }

                    // Both pipe ends feed the same minimum and maximum; a single pipe with levels
                    // 12.3 and 11.8 gives lowest 11.8 and highest 12.3.
                    if (fromLevel.HasValue)
                    {
                        if (lowestLevel.HasValue)
                        {
                            lowestLevel = Math.Min(fromLevel.Value, lowestLevel.Value);
                        }
                        else
                        {
                            lowestLevel = fromLevel.Value;
                        }

                        if (highestLevel.HasValue)
                        {
                            highestLevel = Math.Max(fromLevel.Value, highestLevel.Value);
                        }
                        else
                        {
                            highestLevel = fromLevel.Value;
                        }
                    }

                    if (toLevel.HasValue)
                    {
                        if (lowestLevel.HasValue)
                        {
                            lowestLevel = Math.Min(toLevel.Value, lowestLevel.Value);
                        }
                        else
                        {
                            lowestLevel = toLevel.Value;
                        }

                        if (highestLevel.HasValue)
                        {
                            highestLevel = Math.Max(toLevel.Value, highestLevel.Value);
                        }
                        else
                        {
                            highestLevel = toLevel.Value;
                        }
                    }
                }
            }
            
            CommonUtils.ReleaseComObject(filter);

            // The manhole entry is added to the same dictionary before the pipe entries.
            AddManholeTopLevels(structure, items);

            int precision = NetworkPrecision;
            // Example: with precision 2, a lowest level of 101.2345 is reported as 101.23.
            items.Add(Resources.PIPE_LEVELS, new object[] { 
                lowestLevel.HasValue ? Math.Round(lowestLevel.Value, precision) : FOG.Common.Properties.Resources.NA,
                highestLevel.HasValue ? Math.Round(highestLevel.Value, precision) : FOG.Common.Properties.Resources.NA});

            // Length and volume use a fixed two decimals, independent of NetworkPrecision; a
            // discarded volume is reported as -1.
            items.Add(Resources.PIPE_LENGTH, Math.Round(totalLength, 2));

            items.Add(Resources.VOLUME, Math.Round(totalVolume, 2));

            return items;
        }

        /// <summary>
        /// Reads every manhole, or only the selected ones, with no filter. Null top levels are
        /// skipped, and the result is added as a lowest/highest array in the same format as the
        /// pipe levels.
        /// </summary>
        protected void AddManholeTopLevels(IFogStructure structure, IDictionary<string, object> hydraulicInformationStatisticsGroup)
        {
            double? lowestLevel = null;
            double? highestLevel = null;

            IFogElement manholesLayerDescription = structure[StructureConstants.Manholes.ELEMENT_NAME];

            using (var manholesCursor = FOGCursor.MakeSearchCursor(manholesLayerDescription.ESRIFeatureLayer, null, true, CalculateForSelectionOnly ? CursorOptions.Selected : CursorOptions.All))
            {
                // The field index is looked up once, before the loop, and reused for each feature.
                var topLevelFieldIndex = manholesLayerDescription.Fields.FindESRIIndex(StructureConstants.Manholes.TOP_LEVEL);

                foreach (IFeature feature in manholesCursor.Features)
                {
                    var value = GdbUtils.GetRowValue<double?>(feature, topLevelFieldIndex);

                    if (value.HasValue)
                    {
                        if (lowestLevel.HasValue)
                        {
                            lowestLevel = Math.Min(value.Value, lowestLevel.Value);
                        }
                        else
                        {
                            lowestLevel = value.Value;
                        }

                        if (highestLevel.HasValue)
                        {
                            highestLevel = Math.Max(value.Value, highestLevel.Value);
                        }
                        else
                        {
                            highestLevel = value.Value;
                        }
                    }
                }
            }

            int precision = NetworkPrecision;
            hydraulicInformationStatisticsGroup.Add(Resources.MANHOLE_TOP_LEVELS, new object[] { 
                lowestLevel.HasValue ? Math.Round(lowestLevel.Value, precision) : FOG.Common.Properties.Resources.NA,
                highestLevel.HasValue ? Math.Round(highestLevel.Value, precision) : FOG.Common.Properties.Resources.NA});
        }

        #endregion interface impl.
    }
}
