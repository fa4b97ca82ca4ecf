namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the cross section editor control.
    /// </summary>
    public interface ICSEditorControlSetting : ISettingContainer
    {
        ICSGraphControlSetting GraphControl { get; }
    }
}
