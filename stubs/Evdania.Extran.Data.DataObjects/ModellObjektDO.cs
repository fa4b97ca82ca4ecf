// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ModellObjektDO).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>An object of the model that groups and notes can refer to.</summary>
    public class ModellObjektDO : EvdaniaObjektDO
    {
    }
}
