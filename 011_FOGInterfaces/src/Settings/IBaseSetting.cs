using System;

namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A setting of the graphs that can be reset to its defaults and kept with the user's
    /// longitudinal profile settings.
    /// </summary>
    public interface IBaseSetting : IDisposable
    {
        /// <summary>
        /// Sets every value back to its default.
        /// </summary>
        void DiscardAllValuesToDefaults();

        void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider);

        void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider);
    }
}
