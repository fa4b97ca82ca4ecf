namespace FOG.Interfaces
{
    /// <summary>
    /// Flat definition for a database domain.
    /// </summary>
    public interface IFogDbSetDomainDefinition
    {
        /// <summary>
        /// Database name of the domain.
        /// </summary>
        string DatabaseName { get; }
        /// <summary>
        /// Internal name of the domain. Indicates direct domain usage and domain semantics in the program (not in the db).
        /// </summary>
        string InternalName { get; }
        /// <summary>
        /// Storage type of the domain codes.
        /// </summary>
        DomainFieldType FieldType { get; }
        /// <summary>
        /// Allowed code and name pairs.
        /// </summary>
        IFogDbSetDomainValue[] Values { get; }
    }
}
