/*
 * Checks manual assignments whose targets are connection points. It reports three things: target
 * ids with no matching feature in TargetElement, site areas connected to sanitary pipes, and point
 * sources or catchments whose connection types break the sewer-type or multiplicity rules. DoCheck
 * collects the distinct target ids, queries the geodatabase for the ones that exist, and reports
 * the rest. After that, it checks each assignment against the single or multiple connection type
 * that ConnectionTypeFinder computes for its source. Structure and ConnectionTypeFinder must both
 * be set before DoCheck runs.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies;
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors
{
    internal class He7ConnectionPointAssignErrorChecker : FogAssignErrorChecker
    {
        /// <summary>
        /// Resolves each assignment's SourceElementName to a structure element, and supplies the
        /// catchment model that classifies that element.
        /// </summary>
        public IFogStructure Structure { get; set; }

        public He7RunoffSourceConnectionTypeBatchFinder ConnectionTypeFinder { get; set; }

        protected override void DoCheck (IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            //1. collect all targetIds
            var connPointIdsToProcess = new HashSet<string> (CollectAssignTargetIdsInvolvedIntoConnections (assignments));
            // Returning here also skips ValidateConnectionCorrectness, so an empty set of targets
            // produces no errors at all.
            if (connPointIdsToProcess.Count == 0)
                return;
            //2. collect existed conn points ids
            var processedConnPointIds = CollectExistingConnectionPointIds (connPointIdsToProcess);
            //3. determine extra Conn point ids that are not existed
            ValidateConnectionsAreForExistingConnectionPointsOnly (connPointIdsToProcess, processedConnPointIds);
            // The connection-type check runs even when some target ids were reported as missing
            // above, so one call can add both kinds of error.
            ValidateConnectionCorrectness(assignments);
        }

       
        private void ValidateConnectionsAreForExistingConnectionPointsOnly (IEnumerable<string> conPointIdSet,
                                                                            HashSet<string> processedConPointIdSet)
        {
            foreach (var conPointId in conPointIdSet)
            {
                if (!processedConPointIdSet.Contains (conPointId))
                {
                    FoundErrors.Add (new AssignmentError()
                                    {
                                        FeatureId = conPointId,
                                        ErrorText =
                                            string.Format (Common.Properties.Resources.ASSIGNMENT_FEATURE_DOES_NOT_EXIST,
                                                           conPointId),
                                    });
                }
            }
        }

        private HashSet<string> CollectExistingConnectionPointIds (IEnumerable<string> conPointIdSet)
        {
            var processedConPointIdSet = new HashSet<string>();
            // Builds one IN-list query on the id field from all requested ids, so existence is
            // checked in a single search instead of once per id.
            var filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.IdFieldInList(IdField.ESRIName, conPointIdSet));
            using (var cursor = TargetElement.Search (filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Only ids that come back from the search go into the set; any requested id
                    // without a feature stays out and is reported by the caller.
                    var conPointId = (string)GdbUtils.GetRowValue (feature, IdField.ESRIIndex);
                    processedConPointIdSet.Add (conPointId);
                }
            }
            // The filter is a COM object and is released only after the cursor's using block has
            // closed.
            FOG.Common.CommonUtils.ReleaseComObject(filter);
            return processedConPointIdSet;
        }


        private void ValidateConnectionCorrectness (IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // The assignments are materialized once, because the finder is called twice and the
            // loop walks them a third time.
            var relatedAssignments = assignments.ToList ();
            var singleConnTypes = ConnectionTypeFinder.FindSingleConnectionTypes (relatedAssignments);
            var multipleConnTypes = ConnectionTypeFinder.FindMultipleConnectionTypes (relatedAssignments);
            var singleConnDict = singleConnTypes.ToDictionary (connectionType => connectionType.RunoffSourceId);
            // Both dictionaries are keyed by RunoffSourceId, so a duplicate key throws
            // ArgumentException. The indexers below throw KeyNotFoundException when the finder has
            // no entry for an assignment's SourceId.
            var multipleConnDict = multipleConnTypes.ToDictionary (connectionType => connectionType.RunoffSourceId);
            foreach (var assignment in relatedAssignments)
            {

                var sourceElementName = assignment.SourceElementName;
                var sourceElement = Structure[sourceElementName];
                // Assignments whose source element is not a runoff source are skipped entirely.
                if (Structure.Catchment.CatchmentModel.IsRunoffSource (sourceElement))
                {
                    // This is a direct cast, so a dataset that does not implement
                    // IHe7AssignableDataset throws InvalidCastException. The type tests below then
                    // choose which rule applies.
                    var dataset = (IHe7AssignableDataset) Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset (sourceElement);
                    if (dataset is He7RunoffAreaSourceAssignmentDataset)
                    {
                        // Area sources use the single connection type; a sanitary connection
                        // produces a warning that names both the source and the connection id.
                        var sitetConnType = singleConnDict[assignment.SourceId];
                        if (sitetConnType.SewerType == HeSewerType.Sanitary)
                        {
                            FoundErrors.Add (new AssignmentError()
                                             {
                                                 FeatureId = sitetConnType.ConnectionId,
                                                 ErrorText =
                                                     string.Format (
                                                         FOG.Project.HystemExtran7.Properties.Resources.
                                                             WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE,
                                                         assignment.SourceId, sitetConnType.ConnectionId),
                                             });
                        }

                    } else if (dataset is He7RunoffPointSourceAssignmentDataset)
                    {
                        var pointSourceConnType = singleConnDict[assignment.SourceId];
                        // A point source passes if it is connected to a combined pipe or to the
                        // sewer type its dataset allows. For example, if the allowed type is
                        // Storm, a Sanitary connection is reported and a Combined one is not.
                        if (pointSourceConnType.SewerType != HeSewerType.Combined && pointSourceConnType.SewerType != dataset.GetAllowedConnectionsDiapason(assignment.SourceId))
                        {
                            FoundErrors.Add (new AssignmentError()
                                             {
                                                 FeatureId = pointSourceConnType.ConnectionId,
                                                 ErrorText = string.Format (FOG.Project.HystemExtran7.Properties.Resources.POINT_SOURCE_ASSIGNED_TO_WRONG_PIPE_TYPE, assignment.SourceId),
                                             });
                        }
                    } else if (dataset is He7CatchmentAssignmentDataset)
                    {
                        // Catchments use the multiple connection type. The error is keyed to the
                        // catchment's own id instead of a connection id.
                        var catchmentConnType = multipleConnDict[assignment.SourceId];
                        if (catchmentConnType.HasInvalidMultipleConnections)
                        {
                            FoundErrors.Add (new AssignmentError()
                                             {
                                                 FeatureId = assignment.SourceId,
                                                 ErrorText = string.Format (FOG.Project.HystemExtran7.Properties.Resources.TOO_MANY_CONNECTION_FOR_CATCHMENT_TEMPLATE, assignment.SourceId),
                                             });
                        }
                    }
                }
            }
        }


   }
}
