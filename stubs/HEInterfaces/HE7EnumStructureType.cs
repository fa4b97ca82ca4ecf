// Stands in for the maker's library HEInterfaces (enum HEInterfaces.HE7EnumStructureType).
namespace HEInterfaces
{
    /// <summary>Structure code of a link in the engine's files; a plain pipe reach has code 1.</summary>
    public enum HE7EnumStructureType
    {
        Main = 1
    }
}
