/*
 * Declares a throttle table point that pairs a water level with a flow capacity, both required
 * doubles.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7ThrottleFlowTabularPoint : IFogSpecialTablePoint
    {
        double WaterLevel { get; set; }

        double FlowCapacity { get; set; }
    }
}
