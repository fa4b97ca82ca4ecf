/*
 * Declares one rain series table point with a required timestamp and an optional rain value.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainSerieTabularPoint : IFogSpecialTablePoint
    {
        DateTime Time { get; set; }

        Double? Rain { get; set; }
    }
}
