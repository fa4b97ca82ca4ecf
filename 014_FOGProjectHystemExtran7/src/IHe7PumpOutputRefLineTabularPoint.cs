/*
 * Declares a special table point that pairs one output value with one level, both required
 * doubles.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7PumpOutputRefLineTabularPoint : IFogSpecialTablePoint
    {
        double Output { get; set; }

        double Level { get; set; }
    }
}
