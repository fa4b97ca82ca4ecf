namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The drawing area of a longitudinal profile.
    /// </summary>
    public interface IProfileDrawAreaSetting : ISettingContainer
    {
    }
}
