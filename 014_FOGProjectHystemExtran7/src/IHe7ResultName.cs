using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// A result name that also tracks whether the client holds the matching result.
    /// </summary>
    public interface IHe7ResultName : IFogResultName
    {
        /// <summary>
        /// Gibt an, ob das korrespondierende Ergebnis für den Client geladen wurde.
        /// </summary>
        bool IsLoaded { get; set; }
    }
}
