namespace FOG.Interfaces
{
    /// <summary>
    /// Returns <c>true</c> if ID:
    /// <list type="bullet">
    /// <item>&lt;5 chars</item>
    /// <item>contains # character</item>
    /// <item>contains blank spaces</item>
    /// </list>
    /// </summary>
    public interface IFogUniqueIdCollector
    {
        /// <summary>
        /// Decides if the id should be collected for the element, following the listed rules.
        /// </summary>
        bool IsAddingUniqueId(IFogElement element, string id);
    }
}
