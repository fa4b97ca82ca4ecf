using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Creates graphic settings for drawing on the fly, with their default values in force.
    /// </summary>
    internal sealed class GraphicSettingsFactory : IGraphicSettingsFactory
    {
        public IFOGTextSetting CreateTextSetting(string settingName)
        {
            FOGTextSetting setting = new FOGTextSetting(settingName);
            setting.DiscardAllValuesToDefaults();
            return setting;
        }

        /// <summary>
        /// The fill and the border take the colour of the line; the border its width and dash style too.
        /// </summary>
        public IFOGAreaSetting ConstructAreaSettingFromLine(IFOGLineSetting lineSetting, string settingName)
        {
            FOGAreaSetting setting = new FOGAreaSetting(settingName);
            setting.DiscardAllValuesToDefaults();
            setting.BackColor.Color = lineSetting.Color;
            setting.Border.Color = lineSetting.Color;
            setting.Border.Width = lineSetting.Width;
            setting.Border.DashStyle = lineSetting.DashStyle;
            return setting;
        }
    }
}
