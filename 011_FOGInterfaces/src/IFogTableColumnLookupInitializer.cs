/*
 * Declares a single call that initializes a special object table column with lookup.
 */
namespace FOG.Interfaces
{
    public interface IFogTableColumnLookupInitializer
    {
        void Initialize(IFogSpecialObjectTableColumnWithLookup columnWithLookup);
    }
}
