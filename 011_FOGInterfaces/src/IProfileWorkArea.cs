using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    /// <summary>
    /// A profile area exposing every subarea: legend, Y axis list and X axis, table body and
    /// legend, background mark lines, front and background draw areas, and the curve legend.
    /// IProfileWorkAreaLayout.Initialize takes it as parent.
    /// </summary>
    public interface IProfileWorkArea : IProfileArea
    {
        IProfileLegendArea LegendArea { get; }
        IAxisAreaList AxisYList { get; }
        IAxisArea AxisX { get; }
        IProfileTableBodyArea TableArea { get; }
        IProfileTableLegendArea TableLegendArea { get; }
        IProfileBackgroundMarkLinesArea BackgroundMarkLinesArea { get; }
        IProfileDrawArea DrawArea { get; }
        IProfileDrawArea DrawBackgroundArea { get; }
        IProfileCurveLegendArea CurveLegendArea { get; }
    }
}
