namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Creates the updaters that bring older project databases up to date.
    /// </summary>
    public interface IFogLegacyProjectUpdaterFactory
    {
        IAttributeIndicesUpdater CreateAttributeIndexUpdater();
    }
}
