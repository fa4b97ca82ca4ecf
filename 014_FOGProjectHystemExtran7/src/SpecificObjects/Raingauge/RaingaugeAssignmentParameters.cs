/*
 * Holds the two switches for raingauge assignment, which work on all gauges and keep existing
 * assignments by default.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    internal sealed class RaingaugeAssignmentParameters
    {
        public bool SelectedOnly { get; set; }

        public bool OverwriteExistingAssignments { get; set; }
        
        public RaingaugeAssignmentParameters()
        {
            SelectedOnly = false;
            OverwriteExistingAssignments = false;
        }

        /// <summary>
        /// Copies both flags from another instance.
        /// </summary>
        public RaingaugeAssignmentParameters(RaingaugeAssignmentParameters raingaugeAssignmentParameters)
        {
            SelectedOnly = raingaugeAssignmentParameters.SelectedOnly;
            OverwriteExistingAssignments = raingaugeAssignmentParameters.OverwriteExistingAssignments;
        }
    }
}
