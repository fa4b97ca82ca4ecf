namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A yes/no setting with its default.
    /// </summary>
    public interface IFOGBoolSetting
    {
        bool Value { get; set; }

        bool DefaultValue { get; set; }
    }
}
