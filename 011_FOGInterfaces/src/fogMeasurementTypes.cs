namespace FOG.Interfaces
{
    /// <summary>
    /// Measured type.
    /// </summary>
    public enum fogMeasurementTypes : short
    {
        /// <summary>
        /// Value has not been measured (status 0).
        /// </summary>
        NotMeasured = 0,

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
        NoValue
    }
}
