namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The work area of a cross section graph: axes, background, drawing area and how the section
    /// is drawn.
    /// </summary>
    public interface ICrossSectionWorkAreaSetting : ISettingContainer
    {
        IAxisAreaSetting AxisX { get; }

        IAxisAreaSetting AxisY { get; }

        IBackgroundAreaSetting BackgroundArea { get; }

        ICSDrawAreaSetting DrawArea { get; }

        IFOGCrossingSectionSetting Construct { get; }
    }
}
