namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The pipes that cross a profile: drawn or not, and their fill.
    /// </summary>
    public interface ICrossingPipeSetting
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGAreaSetting Area { get; }
    }
}
