/*
 * Carries the gauges left out of assignment because their locations duplicated another gauge.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    class RaingaugeAssignResult
    {
        public RaingaugeToAssign[] NotIncludedAsDuplicated { get; set; }
    }
}
