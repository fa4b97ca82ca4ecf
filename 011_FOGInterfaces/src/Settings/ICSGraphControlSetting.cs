namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Settings of the cross section graph control.
    /// </summary>
    public interface ICSGraphControlSetting : ISettingContainer
    {
        ICrossSectionWorkAreaSetting WorkArea { get; }
    }
}
