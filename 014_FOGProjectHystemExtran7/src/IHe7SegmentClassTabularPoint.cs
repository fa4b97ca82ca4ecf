/*
 * Declares a segment class table point that pairs a TimeSpan time with a required double value.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SegmentClassTabularPoint : IFogSpecialTablePoint
    {
        TimeSpan Time { get; set; }

        double Value { get; set; }
    }
}
