namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A whole-number setting with its default.
    /// </summary>
    public interface IFOGIntSetting
    {
        int Value { get; set; }

        int DefaultValue { get; set; }
    }
}
