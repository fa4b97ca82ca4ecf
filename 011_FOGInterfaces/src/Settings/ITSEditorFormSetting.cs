namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the time series viewer window.
    /// </summary>
    public interface ITSEditorFormSetting : ISettingContainer
    {
        ITSEditorControlSetting TSEditor { get; }
    }
}
