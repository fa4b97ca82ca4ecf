// Stands in for the maker's library Extran.Data.DataObjects (enum Extran.Data.DataObjectsEnums.ThreeSewerSystemType).
namespace Extran.Data.DataObjectsEnums
{
    /// <summary>The three sewer systems and the unspecified one.</summary>
    public enum ThreeSewerSystemType
    {
        Unspecified = 0,
        Combined = 1,
        Storm = 2,
        Sanitary = 3
    }
}
