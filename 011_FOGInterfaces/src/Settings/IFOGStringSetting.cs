namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A text setting with its default.
    /// </summary>
    public interface IFOGStringSetting
    {
        string Value { get; set; }

        string DefaultValue { get; set; }
    }
}
