namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Kinds of measurement data series, as stored in the Type field of MeasurementData; the
    /// codes are those of the native time series types.
    /// </summary>
    internal enum ParameterMeasurementDataType : short
    {
        /// <summary>
        /// Inflow volumes over time.
        /// </summary>
        RunoffVolume = 0,
    }
}
