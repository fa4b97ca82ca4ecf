namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// How a section (cross section, time series) is drawn: its line and its points.
    /// </summary>
    public interface IFOGCrossingSectionSetting
    {
        IFOGLineSetting SectionLine { get; }

        IFOGSymbolSetting SectionPoint { get; }
    }
}
