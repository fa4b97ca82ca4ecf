/*
 * Renames an inlet id in the stored runoff source assignments, then refreshes the connection lines
 * that point at it. For each assignable element, the catchment model supplies a dataset that
 * builds a query for rows connected to the old id. Each row is read into an assignment, given the
 * new inlet id when it matches, written back into the same row buffer and committed through the
 * update cursor. Only after every element is done are the old id's lines on the Pipe element
 * deleted and lines for the new id built.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
	internal class He7AssignmentRenamer
	{
		public He7AssignmentRenamer(IFogStructure structure)
		{
			Structure = structure;
		}

		public IFogStructure Structure { get; private set; }
        public void ChangeInletIdInAllAssignments(string oldInletId, string newInletId)
        {
            foreach (var element in Structure.GetAssignableElements())
            {
                var dataset = (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element);
                var query = dataset.CreateAllConnectedToConnectionPointsQuery(new[] { oldInletId });
                var alreadyProcessedAreaIds = new System.Collections.Generic.HashSet<string>();
                
                using (var cursor = Common.FOGCursor.MakeUpdateCursor(element.ESRITable, query))
                {
                    foreach (var row in cursor.Rows)
                    {
                        var assignment = dataset.ReadAssignment((IFeatureBuffer)row);
                        if (assignment.InletId == oldInletId)
                        {
                            assignment.InletId = newInletId; // Setting new inlet id
                        }

                        if (alreadyProcessedAreaIds.Contains(assignment.AreaId))
                        {
                            alreadyProcessedAreaIds.Add(assignment.AreaId);
                        }

                        dataset.SaveAssignmentInFeature(assignment, (IFeatureBuffer)row);
                        // UpdateCurrent is what commits the buffer. Every row the query returns is
                        // rewritten, even one whose inlet id did not match.
                        cursor.UpdateCurrent();
                    }
                }
            }

            var builder = new He7ConnectionLineBuilder(Structure);

            var sourceSelement = Structure["Pipe"];
            builder.DeleteAllConnectionsForTargetObject(sourceSelement, oldInletId);
            builder.UpdateConnectionsForTargetObjects(Structure["Pipe"], new[] { newInletId });
        }
	}
}
