namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the cross section editor window.
    /// </summary>
    public interface ICrossSectionEditorFormSetting : ISettingContainer
    {
        ICSEditorControlSetting CSEditor { get; }
    }
}
