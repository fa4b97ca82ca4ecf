namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A floating point setting with its default.
    /// </summary>
    public interface IFOGFloatSetting
    {
        float Value { get; set; }

        float DefaultValue { get; set; }
    }
}
