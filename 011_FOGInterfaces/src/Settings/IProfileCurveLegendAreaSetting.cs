namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The legend of the result curves of a profile.
    /// </summary>
    public interface IProfileCurveLegendAreaSetting : ISettingContainer
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGAreaSetting Area { get; }

        IFOGTextSetting Text { get; }
    }
}
