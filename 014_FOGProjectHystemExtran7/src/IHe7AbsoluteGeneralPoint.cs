namespace FOG.Project.HystemExtran7
{
    using System;

    using ESRI.ArcGIS.Geometry;

    using FOG.Interfaces;

    /// <summary>
    /// The values of one point of a time series on an absolute time axis.
    /// </summary>
    internal interface IHe7AbsoluteGeneralPoint : IFogSpecialTablePoint
    {
        /* @! Property names shall match Item properties names (IHeListItem) with a few exceptions. */
        DateTime Time { get; set; }

        double Value { get; set; }
    }
}
