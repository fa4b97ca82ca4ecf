namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The legend of the lines of a time series graph.
    /// </summary>
    public interface ITSLineLegendAreaSetting : ISettingContainer
    {
        IFOGAreaSetting Area { get; }

        IFOGTextSetting Text { get; }
    }
}
