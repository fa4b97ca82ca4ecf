/*
 * Declares a special table point that pairs an output value with a minimum and a maximum level,
 * all plain doubles.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7PumpOutputOnOffTabularPoint : IFogSpecialTablePoint
    {
        double Output { get; set; }
        double MinLevel { get; set; }
        double MaxLevel { get; set; }
    }
}
