// Stands in for the maker's library Evdania.BaseStructures (enum Evdania.Basestructures.Enums.ValidationType).
namespace Evdania.Basestructures.Enums
{
    /// <summary>Severity of a validation finding.</summary>
    public enum ValidationType
    {
        Info = 0,
        Warning,
        Error,
        Fatal
    }
}
