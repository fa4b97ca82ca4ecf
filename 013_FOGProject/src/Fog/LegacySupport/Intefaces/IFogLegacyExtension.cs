namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// The legacy support extension as the add-in finds it in the host: it hands out the event and
    /// updater factories.
    /// </summary>
    public interface IFogLegacyExtension
    {
        IFogLegacyContextEventFactory EventFactory { get; }

        IFogLegacyProjectUpdaterFactory ProjectUpdaterFactory { get; }
    }
}
