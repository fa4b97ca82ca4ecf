namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Lines of a profile element (pipe, structure) as drawn normally, selected, changed and in the
    /// legend.
    /// </summary>
    public interface IChangableLinearElementSetting
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGLineSetting Line { get; }

        IFOGLineSetting SelectedLine { get; }

        IFOGLineSetting ChangedLine { get; }

        IFOGLineSetting LegendLine { get; }

        IFOGLineSetting SelectedLegendLine { get; }
    }
}
