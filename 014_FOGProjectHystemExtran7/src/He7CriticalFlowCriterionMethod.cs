/*
 * Slope, Froude or Both as short codes 0 to 2 for the critical-flow criterion.
 */
namespace FOG.Project.HystemExtran7
{
    public enum He7CriticalFlowCriterionMethod : short
    {
        Slope = 0,
        Froude = 1,
        Both = 2
    }
}
