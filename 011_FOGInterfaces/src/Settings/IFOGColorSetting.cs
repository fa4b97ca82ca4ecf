using System.Drawing;

namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A colour setting with its default.
    /// </summary>
    public interface IFOGColorSetting
    {
        Color Color { get; set; }

        Color DefaultColor { get; set; }
    }
}
