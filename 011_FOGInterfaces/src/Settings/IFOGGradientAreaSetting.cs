namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// An area filled with a vertical gradient from FromColor at the top to ToColor at the bottom.
    /// </summary>
    public interface IFOGGradientAreaSetting
    {
        IFOGColorSetting FromColor { get; }

        IFOGColorSetting ToColor { get; }
    }
}
