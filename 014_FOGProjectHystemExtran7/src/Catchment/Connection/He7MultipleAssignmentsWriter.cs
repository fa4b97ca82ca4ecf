/*
 * Assigns many runoff sources at once: each pair goes through He7SingleAssignmentWriter without
 * drawing, and only the sources it accepts are drawn afterwards. Drawing groups the accepted area
 * IDs by element internal name, so the line builder runs once per layer instead of once per
 * source. Structure must be set before AssignAreas is called.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using System.Linq;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7MultipleAssignmentsWriter
    {
        public IFogStructure Structure { get; set; }

        public void AssignAreas(IDictionary<IHe7ConstructedAreaRunoffSource, IFogRunoffAreaAssignment> areasWithAssignments)
        {
            var singleAssignmentWriter = new He7SingleAssignmentWriter
            {
                Structure = Structure,
            };

            var assignedRunoffSources = new List<IHe7ConstructedAreaRunoffSource>();
            foreach (var areaWithAssignment in areasWithAssignments)
            {
                // A false result (null assignment, empty AreaId, or an element that is not a
                // runoff source) keeps the source out of the drawing step.
                if (singleAssignmentWriter.AssignAreaWithoutVisualization(areaWithAssignment.Key, areaWithAssignment.Value))
                {
                    assignedRunoffSources.Add(areaWithAssignment.Key);
                }
            }

            VisualizeAssignments(assignedRunoffSources);
        }

        private void VisualizeAssignments(IList<IHe7ConstructedAreaRunoffSource> areasWithAssignments)
        {
            IDictionary<string, HashSet<string>> assignedIdsByLayerName = new Dictionary<string, HashSet<string>>();
            foreach (var runoffSource in areasWithAssignments)
            {
                var element = runoffSource.AreaType.Element;
                var id = runoffSource.AreaId;
                if (!assignedIdsByLayerName.ContainsKey(element.InternalName))
                {
                    assignedIdsByLayerName.Add(new KeyValuePair<string, HashSet<string>>(element.InternalName, new HashSet<string>()));
                }
                // The HashSet drops repeated IDs; e.g. sources (A,"1"), (A,"2"), (A,"1"), (B,"1")
                // give two builder calls: A with ["1","2"] and B with ["1"].
                assignedIdsByLayerName[element.InternalName].Add(id);
            }

            var visualizationWriter = new He7ConnectionLineBuilder(Structure);
            foreach (var assignedSourcesInLayer in assignedIdsByLayerName)
            {
                visualizationWriter.BuildForSourceObjects(Structure[assignedSourcesInLayer.Key], assignedSourcesInLayer.Value.ToArray());
            }
        }
    }
}
