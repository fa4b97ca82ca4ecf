namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Creates graphic settings for drawing on the fly.
    /// </summary>
    public interface IGraphicSettingsFactory
    {
        IFOGTextSetting CreateTextSetting(string settingName);

        /// <summary>
        /// An area setting, under the given name, whose fill and border take the colour of the
        /// given line.
        /// </summary>
        IFOGAreaSetting ConstructAreaSettingFromLine(IFOGLineSetting lineSetting, string settingName);
    }
}
