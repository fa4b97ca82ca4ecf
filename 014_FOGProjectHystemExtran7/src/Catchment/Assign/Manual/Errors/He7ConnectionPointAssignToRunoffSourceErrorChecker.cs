/*
 * Checks assignments made to runoff sources such as inlets, using the single connection types that
 * ConnectionTypeFinder returns. Each call adds at most two errors: one if any source has more than
 * one connection, and one if any source is connected to a sanitary pipe.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors
{
    /// <summary>
    /// Делает проверки ошибок назначения для случае, когда назначения делаются на дождеприемники
    /// </summary>
    internal class He7ConnectionPointAssignToRunoffSourceErrorChecker : FogAssignErrorChecker
    {
        public He7RunoffSourceConnectionTypeBatchFinder ConnectionTypeFinder { get; set; }

        #region Overrides of FogAssignErrorChecker

        protected override void DoCheck (IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            var singleConnTypes = ConnectionTypeFinder.FindSingleConnectionTypes (assignments).ToList();
            // Any single offending entry triggers the error, but its id is taken from the first
            // entry in the list rather than from the entry that matched.
            if (singleConnTypes.Any (connectionType => connectionType.HasMoreThanOneConnection))
            {
                var runoffId = singleConnTypes.First ().RunoffSourceId;
                string errorTemplate;
                // The template is chosen by the target element. A non-runoff-source target gets
                // the catchment text, a point feature class gets the point text, and any other
                // shape gets the area text. Each string is already formatted with the runoff id,
                // so errorTemplate holds the final message.
                if (((IHe7CatchmentModel)TargetElement.Structure.Catchment.CatchmentModel).IsRunoffSource (TargetElement) == false)
                {
                    errorTemplate = string.Format(Properties.Resources.TOO_MANY_CONNECTION_FOR_CATCHMENT_TEMPLATE, runoffId);
                } else if (TargetElement.ESRIFeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                {
                    errorTemplate = string.Format(Properties.Resources.TOO_MANY_CONNECTION_FOR_POINT_RUNOFF_SOURCE_TEMPLATE, runoffId);
                }
                else
                {
                    errorTemplate = string.Format(Properties.Resources.TOO_MANY_CONNECTION_FOR_AREA_RUNOFF_SOURCE_TEMPLATE, runoffId);
                }
                FoundErrors.Add(new AssignmentError(){
                                                     FeatureId = runoffId,
                                                     ErrorText = errorTemplate,
                                                 });
            }

            // This check is independent of the one above, so the same call can add both errors.
            // The warning text carries only the site id.
            if (singleConnTypes.Any (connectionType => connectionType.SewerType == HeSewerType.Sanitary))
            {
                var siteId = singleConnTypes.First().RunoffSourceId;
                FoundErrors.Add (new AssignmentError()
                                 {
                                     FeatureId = siteId,
                                     ErrorText = string.Format(FOG.Project.HystemExtran7.Properties.Resources.WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE_WITHOUT_PIPE_ID, siteId),
                                 });
            }
        }

        #endregion
    }
}
