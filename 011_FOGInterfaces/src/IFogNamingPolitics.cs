/*
 * A naming strategy factory that also creates an isolated factory and tools for collecting
 * duplicates, verifying a single ID and collecting unique IDs.
 */
namespace FOG.Interfaces
{
    public interface IFogNamingPolitics : IFogNamingStrategyFactory
    {
        IFogNamingStrategyFactory CreateIsolatedNamingFactory();
        IFogLocalDuplicatesCollector CreateLocalDuplicatesCollector();
        IFogSingleIdUniquenessVerifier CreateSingleIdUniquenessVerifier();
        IFogUniqueIdCollector CreateUniqueIdCollector();
    }
}
