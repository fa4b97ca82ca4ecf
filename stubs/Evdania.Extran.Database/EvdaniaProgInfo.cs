// Stands in for the maker's library Evdania.Extran.Database (class Evdania.Extran.Database.EvdaniaProgInfo).
namespace Evdania.Extran.Database
{
    /// <summary>One row of a database's program table: which program wrote the database.</summary>
    public class EvdaniaProgInfo
    {
        public string Programm { get; set; }

        public string Version { get; set; }
    }
}
