// Stands in for the maker's library Extran.Data.DataObjects (enum Extran.Data.DataObjects.HeSewerType).
namespace Extran.Data.DataObjects
{
    /// <summary>Sewer system of an object by its code in the engine's files: combined, storm, sanitary.</summary>
    public enum HeSewerType
    {
        SWPOI = 1,
        SWREG = 2,
        SWWST = 3
    }
}
