namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The drawing area of a cross section graph.
    /// </summary>
    public interface ICSDrawAreaSetting : ISettingContainer
    {
    }
}
