/*
 * Declares a named, renamable soil type parameter with a comment. Its infiltration rates at start,
 * at simulation start and at end, plus its decay and regeneration constants, are nullable doubles.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SoilType : IFogParameter, IFogParameterBuffer,IDistinguishable, IRenamable
    {
        String Comment { get; set; }

        double? DecayConstant { get; set; }

        double? InfiltrationRateEnd { get; set; }

        double? InfiltrationRateSimStart { get; set; }

        double? InfiltrationRateStart { get; set; }

        string Name { get; set; }

        double? RegenerationConstant { get; set; }
    }
}
