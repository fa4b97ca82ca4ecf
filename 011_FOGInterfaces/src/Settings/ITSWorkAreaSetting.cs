namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The work area of a time series graph.
    /// </summary>
    public interface ITSWorkAreaSetting : ISettingContainer
    {
    }
}
