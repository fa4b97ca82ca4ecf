/*
 * A row identifier whose only member compares it with another IFogUniqueRowId.
 */
namespace FOG.Interfaces
{
    public interface IFogUniqueRowId
    {
        bool IsEqual(IFogUniqueRowId other);
    }
}
