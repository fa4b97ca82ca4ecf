/*
 * Abstract base for settings scopes that are also settings containers. Each subclass reports its
 * own scope value. Subsettings added through the container interface go straight to the base
 * AddSubSettings.
 */
using Fog.Application.Settings;
using FOG.Interfaces;

namespace FOG.Project.Settings.Scopes
{
    internal abstract class SettingsScope : FogSettings, IFogSettingsContainer
    {
        protected SettingsScope(IBelnoTra extension)
            : base(extension)
        {
        }
        
        public abstract FOG.Interfaces.SettingsScope Scope { get; }

        #region IFogSettingsContainer Members

        public void AddSubsettingsIntoContainer(IFogSettings subsettings)
        {
            AddSubSettings(subsettings);
        }

        #endregion
    }
}
