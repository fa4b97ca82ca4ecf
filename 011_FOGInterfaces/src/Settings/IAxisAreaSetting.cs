/*
 * Settings for an axis area: its visibility, its ruler and its text style.
 */
namespace FOG.Interfaces.Settings
{
    public interface IAxisAreaSetting
    {
        IFOGBoolSetting IsVisible { get; set; }

        IAxisRulerAreaSetting AxisRuler { get; set; }

        IFOGTextSetting Text { get; set; }
    }
}
