namespace FOG.Interfaces
{
    /// <summary>
    /// Nonmalized (flat) definition of any validation.
    /// </summary>
    public interface IFogAnyValidationDefinition
    {
        /// <summary>
        /// Name and Text identify and describe one validation rule.
        /// </summary>
        string Name { get; set; }
        string Text { get; set; }

        /// <summary>
        /// Only configurable rules may be changed by the user.
        /// </summary>
        bool IsConfigurable { get; }
    }
}
