namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the time series viewer control.
    /// </summary>
    public interface ITSEditorControlSetting : ISettingContainer
    {
        ITSGraphControlSetting GraphControl { get; }
    }
}
