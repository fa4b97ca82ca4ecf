namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A filled area: the fill colour and the border line.
    /// </summary>
    public interface IFOGAreaSetting
    {
        IFOGColorSetting BackColor { get; }

        /// <summary>
        /// A border of width 0 is not drawn.
        /// </summary>
        IFOGLineSetting Border { get; }
    }
}
