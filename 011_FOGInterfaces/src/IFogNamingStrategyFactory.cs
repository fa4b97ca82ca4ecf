/*
 * Creates per-element naming strategies, either for sequences or for a single item.
 */
namespace FOG.Interfaces
{
    public interface IFogNamingStrategyFactory
    {
        IFogNamingStrategy CreateSequenceNamingStrategy(IFogElement element);
        IFogNamingStrategy CreateSingleItemNamingStrategy(IFogElement element);
    }
}
