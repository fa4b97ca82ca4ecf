namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The background of a graph: its fill and the mark lines along both axes.
    /// </summary>
    public interface IBackgroundAreaSetting : ISettingContainer
    {
        IFOGBoolSetting IsDrawArea { get; }

        IFOGAreaSetting Area { get; }

        IFOGBoolSetting IsVisibleLineX { get; }

        IFOGBoolSetting IsDrawSignedMarkLineX { get; }

        IFOGLineSetting SignedMarkLineX { get; }

        IFOGBoolSetting IsDrawMarkLineX { get; }

        IFOGLineSetting MarkLineX { get; }

        IFOGBoolSetting IsVisibleLineY { get; }

        IFOGBoolSetting IsDrawSignedMarkLineY { get; }

        IFOGLineSetting SignedMarkLineY { get; }

        IFOGBoolSetting IsDrawMarkLineY { get; }

        IFOGLineSetting MarkLineY { get; }
    }
}
