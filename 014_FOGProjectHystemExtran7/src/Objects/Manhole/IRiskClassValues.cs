namespace FOG.Project.HystemExtran7.Objects.Manhole
{
    /// <summary>
    /// The interface for the implementation of a risk class value.
    /// </summary>
    internal interface IRiskClassValues
    {
        /// <summary>
        /// Gets the allowed overflow frequency.
        /// </summary>
        double? AllowedOverflowFrequency { get; }

        /// <summary>
        /// Gets the allowed flooding frequency.
        /// </summary>
        double? AllowedFloodingFrequency { get; }
    }
}
