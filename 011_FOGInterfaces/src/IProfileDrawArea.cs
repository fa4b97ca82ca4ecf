/*
 * A profile area flagged front or not, which returns the view port for a unit and exposes its
 * settings.
 */
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    public interface IProfileDrawArea : IProfileArea
    {
        bool IsFrontArea { get; }

        IViewPort2D GetViewPortForUnit(string unit);
        IProfileDrawAreaSetting Settings { get; }
    }
}
