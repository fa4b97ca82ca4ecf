/*
 * Settings for an axis ruler: line and text styles, line area breadth, and switches for major
 * marks, minor marks, units and values.
 */
namespace FOG.Interfaces.Settings
{
    public interface IAxisRulerAreaSetting
    {
        IFOGLineSetting Line { get; set; }
        IFOGTextSetting Text { get; set; }

        IFOGIntSetting LineAreaBreadth { get; set; }

        IFOGBoolSetting IsDrawMajorMarks { get; set; }

        IFOGBoolSetting IsDrawMinorMarks { get; set; }

        IFOGBoolSetting IsDrawUnits { get; set; }

        IFOGBoolSetting IsDrawValues { get; set; }
    }
}
