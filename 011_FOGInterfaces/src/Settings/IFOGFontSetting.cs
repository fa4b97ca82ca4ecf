using System.Drawing;

namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A font setting. The default font can be given whole or by name and size.
    /// </summary>
    public interface IFOGFontSetting
    {
        Font Font { get; set; }

        Font DefaultFont { get; set; }

        string DefaultName { get; set; }

        float DefaultSize { get; set; }
    }
}
