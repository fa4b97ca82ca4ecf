using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    ///  The width style of the line
    /// </summary>
    internal enum WidthStyle {
        /// <summary>
        /// Named line widths from zero to seven pixels; the names give the width in pixels.
        /// </summary>
        NullPixel,
        OnePixel,
        TwoPixel,
        ThreePixel,
        FourPixel,
        FivePixel,
        SixPixel,
        SevenPixel
    }
}
