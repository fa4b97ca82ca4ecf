namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Look of a table cell: background, border lines and text.
    /// </summary>
    public interface IFOGCellSetting
    {
        IFOGColorSetting Color { get; }

        IFOGLineSetting Border { get; }

        IFOGBoolSetting IsDrawHorizontalLine { get; }

        IFOGBoolSetting IsDrawVerticalLine { get; }

        IFOGTextSetting Text { get; }
    }
}
