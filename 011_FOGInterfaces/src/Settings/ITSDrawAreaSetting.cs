namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The drawing area of a time series graph.
    /// </summary>
    public interface ITSDrawAreaSetting : ISettingContainer
    {
    }
}
