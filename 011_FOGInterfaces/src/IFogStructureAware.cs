namespace FOG.Interfaces
{
    /// <summary>
    /// Represents an object that needs access to FOG structure.
    /// </summary>
    public interface IFogStructureAware
    {
        /// <summary>
        /// Used to get or set the structure for the object.
        /// </summary>
        IFogStructure Structure { get; set; }
    }
}
