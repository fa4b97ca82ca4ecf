// Stands in for the maker's library Evdania.BaseStructures (class Evdania.Basestructures.EvdaniaInfo).
namespace Evdania.Basestructures
{
    /// <summary>Fixed facts about the maker's file types.</summary>
    public static class EvdaniaInfo
    {
        /// <summary>File dialog filter for result databases.</summary>
        public const string ResultDatabaseFilter = "Ergebnisdatenbank (*.idbr)|*.idbr|Alle Dateien (*.*)|*.*";
    }
}
