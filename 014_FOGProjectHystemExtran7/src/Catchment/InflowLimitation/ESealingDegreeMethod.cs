namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    /// <summary>
    /// The enumeration of possible types of sealing method.
    /// </summary>
    public enum ESealingDegreeMethod
    {
        /// <summary>
        /// Indicates individual sealing method
        /// </summary>
        Individual,

        /// <summary>
        /// Indicates constant sealing method
        /// </summary>
        Constant,

        /// <summary>
        /// Indicates entire catchment sealing method
        /// </summary>
        EntireCatchment
    }
}
