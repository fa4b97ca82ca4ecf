namespace FOG.Interfaces
{
    /// <summary>
    /// Level status of a pipe, stored as its measurement type.
    /// </summary>
    public enum fogTypePipeStatuses : short
    {
        MEASURED = fogMeasurementTypes.Measured,
        ASSIGNED = fogMeasurementTypes.Assigned,
        NO_VALUE = fogMeasurementTypes.NoValue
    }
}
