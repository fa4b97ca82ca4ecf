namespace FOG.Interfaces
{
    /// <summary>
    /// Level status of a manhole, stored as its measurement type.
    /// </summary>
    public enum fogTypeManholeStatuses : short
    {
        MEASURED = fogMeasurementTypes.Measured,
        ASSIGNED = fogMeasurementTypes.Assigned,
        NO_VALUE = fogMeasurementTypes.NoValue
    }
}
