namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the longitudinal profile control.
    /// </summary>
    public interface ILongitudalProfileControlSetting : ISettingContainer
    {
        IProfileWorkAreaSetting WorkArea { get; }
    }
}
