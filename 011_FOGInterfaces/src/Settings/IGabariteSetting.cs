namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The outline of the profile data: drawn or not, and the fill of the parts without values.
    /// </summary>
    public interface IGabariteSetting
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGAreaSetting NoValueArea { get; }
    }
}
