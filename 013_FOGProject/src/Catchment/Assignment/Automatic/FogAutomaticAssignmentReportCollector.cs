/*
 * A mutable report holder whose single flag FogBatchRunoffSourceAssignerResults.SubmitReport sets.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Automatic
{
    public class FogAutomaticAssignmentReportCollector : IFogAutomaticAssignmentReportCollector
    {
        public bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }
    }
}
