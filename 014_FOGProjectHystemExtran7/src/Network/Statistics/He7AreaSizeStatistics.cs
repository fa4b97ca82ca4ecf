/*
 * Adds four area sums to the base area size statistics: total, impervious, building and road area,
 * all taken from connection point rows. In selection mode it first gathers the ids of the selected
 * features in the catchment's connection point parent layer, then sums only connection points
 * whose id is in that set. Impervious area is road plus building area, and road area is reported
 * as impervious minus building. Every sum is rounded to four decimals.
 */
using System.Collections.Generic;
using FOG.Project.Network.Statistics;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    internal class He7AreaSizeStatistics : AreaSizeStatistics
    {
        public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
        {
            var statisticsData = base.CollectStatisticsData(structure);
            AddBuildingsRoadsAreas(structure, statisticsData);
            return statisticsData;
        }

        private void AddBuildingsRoadsAreas(IFogStructure structure, IDictionary<string, object> areasNumberGroup)
        {
            double imperviousArea = 0, buildingArea = 0, totalArea = 0;
            // Filled only in selection mode; otherwise it stays empty and is never consulted.
            var uniqueManholeNames = new HashSet<string>();
            if (CalculateForSelectionOnly) {
                uniqueManholeNames = new HashSet<string>();
                string manholeElementName = structure.Catchment.ConnectionPointParent;
                var element = structure[manholeElementName];
                var manholeIdField = element.Fields.IDField;
                // Fetches just the id field and skips features with a null id.
                var queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, manholeIdField.InternalName),
                                                             string.Format("{0} IS NOT NULL", manholeIdField.ESRIName));
                using (var selectionCursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected)) {
                    foreach (var selectedRow in selectionCursor.Features) {
                        var manholeName = (string)GdbUtils.GetRowValue(selectedRow, manholeIdField.ESRIIndex);
                        uniqueManholeNames.Add(manholeName);
                    }
                }
                // The query filter is a COM object and is released once the cursor is disposed.
                CommonUtils.ReleaseComObject(queryFilter);
            }

            var connectionPoint = structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            var idField = connectionPoint.Fields.IDField;

            // A null filter reads every connection point; selection filtering happens inside the
            // loop.
            using (var cursor = FOGCursor.MakeSearchCursor(connectionPoint.ESRIFeatureClass, null, true)) {
                foreach (var row in cursor.Features) {
                    var currentID = (string)GdbUtils.GetRowValue(row, idField.ESRIIndex);
                    // In selection mode, rows with an empty id or an id outside the selected set
                    // are skipped, e.g. with selected {"A"} a row "B" is not summed.
                    if (CalculateForSelectionOnly && (string.IsNullOrEmpty(currentID) || uniqueManholeNames.Contains(currentID) == false)) {
                        continue;
                    }

                    // Null area fields count as 0, so incomplete rows still add their other areas.
                    double currentTotalArea = connectionPoint.GetNullableRowValue<double>(row, He7StructureConstants.ConnectionPoints.TOTAL_AREA) ?? 0;
                    double currentBuildingArea = connectionPoint.GetNullableRowValue<double>(row, He7StructureConstants.ConnectionPoints.BUILDING_AREA) ?? 0;
                    double currentRoadsArea = connectionPoint.GetNullableRowValue<double>(row, He7StructureConstants.ConnectionPoints.ROAD_AREA) ?? 0;

                    buildingArea += currentBuildingArea;
                    // Roads 2 and buildings 3 add 5 to impervious and 3 to building area.
                    imperviousArea += currentRoadsArea + currentBuildingArea;
                    totalArea += currentTotalArea;
                }
            }

            // IDictionary.Add throws if the base statistics already hold one of these keys.
            areasNumberGroup.Add(Resources.TOTAL_AREA, System.Math.Round(totalArea, 4));
            areasNumberGroup.Add(Resources.IMPERVIOUS_AREA, System.Math.Round(imperviousArea, 4));
            areasNumberGroup.Add(Resources.BUILDING_AREA, System.Math.Round(buildingArea, 4));
            // With impervious 5 and building 3, the road area is 5 - 3 = 2.
            areasNumberGroup.Add(Resources.ROAD_AREA, System.Math.Round(imperviousArea - buildingArea, 4));
        }
    }
}
