/*
 * Checks manual assignments whose targets are catchments, and adds an error to FoundErrors for
 * each catchment that has an invalid set of multiple connections or that does not exist. DoCheck
 * first runs the connection check, then passes the collected target ids to the base class's
 * custom-error pass. Every id that pass does not return as processed is reported as a missing
 * feature. ConnectionTypeFinder must be set before DoCheck runs, because the connection check
 * calls it.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors
{
    internal sealed class He7CatchmentAssignErrorChecker : FogAssignErrorChecker
    {
        public He7RunoffSourceConnectionTypeBatchFinder ConnectionTypeFinder { get; set; }

        protected override void DoCheck (IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            //1 Проверяем, что для одного водосбора не назначено безумное кол-во колодцев
            ValidateConnectionCorrectness (assignments);
            
            //2 Проверяем, что назначения сделаны на существующие водосборы
            var relatedCatchmentIds = CollectAssignTargetIdsInvolvedIntoConnections(assignments).ToList();
            // Only the ids this base call returns as processed escape the does-not-exist error
            // below. Contains runs on whatever collection the base returns, so its lookup cost
            // depends on that type.
            var processedCatchmentIds = CheckForAllCustomErrorsAndListProcessedItems(relatedCatchmentIds, assignments);
            foreach (var cathcmentId in relatedCatchmentIds)
            {
                if (processedCatchmentIds.Contains (cathcmentId) == false)
                {
                    FoundErrors.Add(new AssignmentError()
                                   {
                                       FeatureId = cathcmentId,
                                       ErrorText = string.Format(Common.Properties.Resources.ASSIGNMENT_FEATURE_DOES_NOT_EXIST, cathcmentId),
                                   });
                }
            }
        }

        private void ValidateConnectionCorrectness (IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            var relatedCatchmentIds = CollectAssignTargetIdsInvolvedIntoConnections(assignments).ToList ();
            // The dictionary is keyed by RunoffSourceId, so ToDictionary throws ArgumentException
            // if the finder returns two entries for one source. The indexer below throws
            // KeyNotFoundException for any collected id the finder returned nothing for.
            var multipleConnTypes = ConnectionTypeFinder.FindMultipleConnectionTypes (assignments).ToDictionary (connectionType => connectionType.RunoffSourceId);
            foreach (var catchmentId in relatedCatchmentIds)
            {
                if (multipleConnTypes[catchmentId].HasInvalidMultipleConnections)
                {
                    FoundErrors.Add (new AssignmentError
                                     {
                                         FeatureId = catchmentId,
                                         ErrorText = string.Format(FOG.Project.HystemExtran7.Properties.Resources.TOO_MANY_CONNECTION_FOR_CATCHMENT_TEMPLATE, catchmentId),
                                     });
                }
            }
        }


        /// <summary>
        /// Returns an empty list for every feature, so the base class's per-feature hook adds no
        /// errors for catchment targets.
        /// </summary>
        protected override IList<IAreaAssignmentError> CustomCheckForErrors (ESRI.ArcGIS.Geodatabase.IFeature feature,
                                                                             IEnumerable<IFogRunoffSourceAssignment>
                                                                                 assignments)
        {
            return new List<IAreaAssignmentError>();
        }
    }
}
