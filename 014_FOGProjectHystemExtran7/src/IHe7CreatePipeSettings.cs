/*
 * Settings contracts: a diameter for pipe creation, and a diameter, slope and planning state for
 * inflow limitation.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7CreatePipeSettings : IFogSettings
    {
        double Diameter { get; set; }
    }

    internal interface IHe7InflowLimitationSettings : IFogSettings
    {
        double Diameter { get; set; }
        double Slope { get; set; }
        PlanningState PlanningState { get; set; }
    }

}
