namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the longitudinal profile window.
    /// </summary>
    public interface ILongitudalProfileDialogSetting : ISettingContainer
    {
        ILongitudalProfileControlSetting ControlSettings { get; }
    }
}
