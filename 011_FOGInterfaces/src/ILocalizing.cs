namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for <see cref="PluginLocalization"/> cass that provides Localization
    /// loading method <see cref="PluginLocalization.Localize"/>.
    /// </summary>
    public interface ILocalizing
    {
        /// <summary>
        /// Loads localization for the requested item named name.
        /// </summary>
        /// <returns>Localized string.</returns>
        string Localize(string name);
    }
}
