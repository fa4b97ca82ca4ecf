/*
 * Links the point flow source features named in one connection point's connection rows to that
 * connection point and adds up their model inflow. Calculate finds the point flow source element
 * and keeps only the rows for its dataset. It then opens an update cursor over the matching
 * features. For each feature it writes the inlet ID and connection point type, calls
 * He7PointSourceModelInflowCalculator, adds the stored inflow to the summary and saves the row.
 * Structure must be set first. Every early exit returns an empty summary.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.Catchment.Connection;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    // Complete the calculation functions for Independent Point assignments
    internal sealed class He7IndependentPointRunoffSourceCalculator
    {
        public IFogStructure Structure { get; set; }

        public He7CalculatedRunoffSummary Calculate(HeConnectionTableRowCollection connections, HeSewerType connectionPointType)
        {
            HeConnectionTableRowCollection connectionsForPointSource = connections;
            var calculatedRestults = new He7CalculatedRunoffSummary();
            // Needs at least one row, because the connection point ID comes from the first row and
            // is reused for every assignment written below.
            string connectionPointId = connectionsForPointSource[0].ConnectionPointID;

            IFogElement pointSourceElement = Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME];
            var assignmentDataset = (IHe7RunoffSourceAssignmentDataset)(Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(pointSourceElement));
            // With no point flow source feature class there is nothing to assign, so a summary
            // with zero inflow is returned.
            if (pointSourceElement == null || !pointSourceElement.IsFeatureClass)
            {
                return calculatedRestults;
            }

            // The CatchmentID column of these rows holds point source feature IDs, which are
            // matched against the point source ID field below.
            HeConnectionTableRowCollection pointSourceConnections = connectionsForPointSource.FindItemsByDatasetName(pointSourceElement.DBName);
            if (pointSourceConnections.Count == 0)
            {
                return calculatedRestults;
            }

            IEnumerable<string> pointSourceIds = pointSourceConnections.Select(conTableRow => conTableRow.CatchmentID).ToList();
            if (!pointSourceIds.Any())
            {
                return calculatedRestults;
            }

            var pointSourceModelInflowCalculator = new He7PointSourceModelInflowCalculator(Structure);

            IFogField idField = pointSourceElement.Fields.IDField;
            // The where clause keeps only the listed IDs; for example, IDs P1 and P2 select just
            // those two point sources.
            IQueryFilter idFilter = GdbUtils.CreateQueryFilter(string.Empty,
                FogQueryConstructor.IdFieldInList(idField.ESRIName, pointSourceIds));
            using (var pointSourceCursor = FOGCursor.MakeUpdateCursor(pointSourceElement.ESRIFeatureClass, idFilter))
            {
                foreach (IFeature pointSourceFeature in pointSourceCursor.Features)
                {
                    // The feature's own ID becomes the identifier of its assignment.
                    string catchmentId = pointSourceElement.GetRowValue<string>(pointSourceFeature, idField.InternalName);
                    IHe7PartialAreaAssignment partialAssignment =
                        new He7PartialRunoffAreaAssignment(catchmentId)
                        {
                            InletId = connectionPointId,
                            ConnectionPointType = connectionPointType
                        };
                    assignmentDataset.SetConnectionPointReferenceToRunoffSource(pointSourceFeature, partialAssignment);
                    pointSourceModelInflowCalculator.UpdateModelInflow(pointSourceElement, pointSourceFeature);
                    // This value is read after UpdateModelInflow, so it reflects whatever that
                    // call wrote, and a null counts as 0. For example, inflows 1.5, null and 2.0
                    // sum to 3.5.
                    calculatedRestults.ModelInflow +=
                        pointSourceElement.GetNullableRowValue<double>(pointSourceFeature,
                            He7StructureConstants.PointFlowSource.INFLOW_MODEL) ?? 0;
                    // Saves the assignment and inflow edits on the current feature; without this
                    // call they are not written back.
                    pointSourceCursor.UpdateCurrent();
                }
            }
            CommonUtils.ReleaseComObject(idFilter);
            return calculatedRestults;
        }
    }
}
