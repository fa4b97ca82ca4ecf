namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the time series graph control.
    /// </summary>
    public interface ITSGraphControlSetting : ISettingContainer
    {
        ITSWorkAreaSetting WorkArea { get; }
    }
}
