namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Description of one row of the profile table: name, caption, unit, the engine it belongs to,
    /// whether it is shown, and how its values are written.
    /// </summary>
    public interface IFOGCellInfoSetting : ISettingContainer
    {
        IFOGStringSetting Name { get; }

        IFOGStringSetting Caption { get; }

        IFOGStringSetting Unit { get; }

        /// <summary>
        /// The engine (project type, as int) the row belongs to.
        /// </summary>
        IFOGIntSetting Engine { get; }

        IFOGBoolSetting IsVisible { get; }

        /// <summary>
        /// Number of decimals of the values.
        /// </summary>
        IFOGIntSetting Precision { get; }

        /// <summary>
        /// Longest text written into a cell.
        /// </summary>
        IFOGIntSetting RestrictLength { get; }
    }
}
