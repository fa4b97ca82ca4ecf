namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Description of one curve of the profile: name, caption, the engine it belongs to, whether it
    /// is shown and its line.
    /// </summary>
    public interface IFOGCurveInfoSetting
    {
        IFOGStringSetting Name { get; }

        IFOGStringSetting Caption { get; }

        IFOGIntSetting Engine { get; }

        IFOGBoolSetting IsVisible { get; }

        /// <summary>
        /// True for a curve that comes from outside the project data.
        /// </summary>
        bool IsExternal { get; set; }

        IFOGLineSetting Line { get; }
    }
}
