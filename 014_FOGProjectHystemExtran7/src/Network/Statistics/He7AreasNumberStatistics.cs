/*
 * Counts area features for each area element (catchments, buildings, roads, greens, waters) and
 * reports each count under a resource label. Without a selection it reads each element's feature
 * count. With a selection it collects the distinct non-null face ids of the selected pipes, then
 * counts, per element, the rows a runoff source dataset query finds connected to those ids.
 * CollectStatisticsData stores the structure first, because every private helper reads it from the
 * Structure property.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Project.Network.Statistics;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    internal class He7AreasNumberStatistics : AreasNumberStatistics
    {
        public He7AreasNumberStatistics()
        {
            // Keys are element names and values are result labels; both modes walk this map, so
            // the result keys are always the labels.
            AreasNumberGroupItemsMapping = new Dictionary<string, string> {
                                                                              {StructureConstants.Catchments.ELEMENT_NAME, Resources.STATISTICS_CATCHMENTS},
                                                                              {He7StructureConstants.Buildings.ELEMENT_NAME, Resources.STATISTICS_BUILDINGS},
                                                                              {He7StructureConstants.Roads.ELEMENT_NAME, Resources.STATISTICS_ROADS},
                                                                              {He7StructureConstants.Greens.ELEMENT_NAME, Resources.STATISTICS_GREEN_AREAS},
                                                                              {He7StructureConstants.Waters.ELEMENT_NAME, Resources.STATISTICS_WATER}
                                                                          };
        }

        public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
        {
            // Must come first: the helpers below read Structure instead of taking it as a
            // parameter.
            Structure = structure;
            if (!CalculateForSelectionOnly) {
                return CollectStatisticsDataForAllAreas();
            }

            // In selection mode the areas are not counted from their own selection; they count
            // when they are connected to the selected pipes.
            var manholeIdsInvolvedInSelection = CollectPipeIdsInvolvedInSelection();
            return CollectStatisticsData(manholeIdsInvolvedInSelection);
        }

        private IDictionary<string, object> CollectStatisticsDataForAllAreas()
        {
            Dictionary<string, object> statistics = new Dictionary<string, object>();

            foreach (KeyValuePair<string, string> pair in AreasNumberGroupItemsMapping) {
                var element = Structure[pair.Key];
                double areaCount = 0;
                // A missing or non-feature-layer element still gets an entry, with count 0.
                if (element != null && element.IsFeatureLayer) {
                    areaCount = element.FeatureCount;
                }

                statistics.Add(pair.Value, areaCount);
            }

            return statistics;
        }

        private HashSet<string> CollectPipeIdsInvolvedInSelection()
        {
            var pipeLayer = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            IFogField idField = pipeLayer.Fields.FaceIDField;
            // Reads only the face id field and excludes null values.
            var queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeLayer, true, false, idField.InternalName),
                                                         FogQueryConstructor.FieldIsNotNull(pipeLayer, idField.InternalName));
            // Unique values, so several selected pipes sharing one id contribute that id once.
            HashSet<string> manholeIds = GdbUtils.GetUniqueValuesFromSelection<string>(pipeLayer.ESRIFeatureLayer, queryFilter, idField.ESRIIndex);
            return manholeIds;
        }

        private Dictionary<string, object> CollectStatisticsData(HashSet<string> pipeIds)
        {
            Dictionary<string, double> areasCountPerElement = ReadAreasConnectedToInlets(pipeIds);
            return ConvertToResults(areasCountPerElement);
        }

        private Dictionary<string, object> ConvertToResults(Dictionary<string, double> areasCountPerElement)
        {
            var results = new Dictionary<string, object>();
            
            foreach (var pair in AreasNumberGroupItemsMapping) {
                double currentElementCount = 0;
                // TryGetValue leaves 0 for elements without a count, so every label appears, e.g.
                // all zeros for an empty selection.
                areasCountPerElement.TryGetValue(pair.Key, out currentElementCount);

                results[pair.Value] = currentElementCount;
            }

            return results;
        }

        private Dictionary<string, double> ReadAreasConnectedToInlets(HashSet<string> pipeIds)
        {
            Dictionary<string, double> areasCount = new Dictionary<string, double>();
            // An empty id set returns at once, with no query built from an empty list;
            // ConvertToResults then yields zeros.
            if (!pipeIds.Any()) {
                return areasCount;
            }

            foreach (var element in AreasNumberGroupItemsMapping.Keys.Select(name => Structure[name])) {
                if (element == null) {
                    continue;
                }

                // The cast throws InvalidCastException if the dataset is not an
                // IHe7AssignableDataset.
                var dataset = (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element);
                var queryFilter = dataset.CreateAllConnectedToConnectionPointsQuery(pipeIds);
                // ConvertToResults looks counts up by mapping key, so a count is reported only
                // where InternalName equals that key.
                areasCount[element.InternalName] = element.ESRITable.RowCount(queryFilter);
            }

            return areasCount;
        }

        private IFogStructure Structure { get; set; }
    }
}
