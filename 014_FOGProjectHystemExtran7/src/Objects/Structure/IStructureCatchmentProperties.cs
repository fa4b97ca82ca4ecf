namespace FOG.Project.HystemExtran7.Objects.Structure
{
    /// <summary>
    /// The interface for the catchment related properties of a structure.
    /// </summary>
    public interface IStructureCatchmentProperties
    {
        /// <summary>
        /// Gets the sealed stormwater area.
        /// </summary>
        double FlaecheRWBefestigt { get; }

        /// <summary>
        /// Gets the unsealed stormwater area.
        /// </summary>
        double FlaecheRWUnbefestigt { get; }

        /// <summary>
        /// Gets the stormwater area.
        /// </summary>
        double FlaecheRW { get; }

        /// <summary>
        /// Gets the dry weather catchment.
        /// </summary>
        double TrockenwetterEinzugsgebiet { get; }

        /// <summary>
        /// Gets the dry weather flow of the settlement type.
        /// </summary>
        double QtSiedlungstyp { get; }

        /// <summary>
        /// Gets the dry weather flow of the point sources.
        /// </summary>
        double QtEinzeleinleiter { get; }

        /// <summary>
        /// Gets the total dry weather flow.
        /// </summary>
        double QtGesamt { get; }

        /// <summary>
        /// Gets the number of inhabitants.
        /// </summary>
        double Einwohnerzahl { get; }
    }
}
