namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    using System;

    /// <summary>
    /// Intervall der zeitlichen Werte
    /// </summary>
    /// <remarks>
    /// Ganglinien Schmutzwasser
    /// </remarks>
    [Serializable]
    internal enum He7DryWeatherFlowSampleInterval
    {
        /// <summary>
        /// Unknown is zero, so an unset or default field reads as Unknown rather than as a real
        /// interval.
        /// </summary>
        Unknown = 0, Day = 1, Week = 2, Month = 3, Year = 4
    }
}
