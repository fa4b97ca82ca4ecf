namespace FOG.Interfaces
{
    /// <summary>
    /// Measured type.
    /// </summary>
    public enum fogMeasurementTypes : short
    {
        /// <summary>
        /// Value has been measured.
        /// </summary>
        Measured = 1,

        /// <summary>
        /// Value has been assigned manually.
        /// </summary>
        Assigned,

        /// <summary>
        /// No value.
        /// </summary>
        NoValue,

        // Other names the callers use for the same values; the rest are values of their own.
        NotMeasured = Assigned,
        NotSet = NoValue,
        Inner = 4,
        fogMeasSurface = 5
    }
}
