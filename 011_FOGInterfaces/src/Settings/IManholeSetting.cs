namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The manholes of a profile: drawn or not, and shown in the legend or not.
    /// </summary>
    public interface IManholeSetting
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGBoolSetting IsDrawLegend { get; }
    }
}
