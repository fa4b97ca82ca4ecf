namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The legend above a longitudinal profile.
    /// </summary>
    public interface IProfileLegendAreaSetting : ISettingContainer
    {
        IFOGBoolSetting IsDrawText { get; }

        IFOGTextSetting Text { get; }
    }
}
