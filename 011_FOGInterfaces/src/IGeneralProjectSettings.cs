namespace FOG.Interfaces
{
    /// <summary>
    /// Holds the project specific configuration.
    /// </summary>
    public interface IGeneralProjectSettings : IFogSettings
    {
        /// <summary>
        /// Auto assign after creating
        /// </summary>
        bool AutoAssignCatchmentsAfterCreating { get; set; }

        /// <summary>
        /// Auto assign distance
        /// </summary>
        double AutoAssignDistance { get; set; }
    }
}
