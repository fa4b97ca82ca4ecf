/*
 * A named settings container implementing ITSDrawAreaSetting with no children of its own; its
 * template is a new instance with the same name.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
	internal class TSDrawAreaSetting : FOGSettingContainer, ITSDrawAreaSetting
	{
		
		#region Constructor

        public TSDrawAreaSetting(string settingName) : base(settingName) { }

		#endregion

		protected override IBaseSetting GetTemplate()
        {
			return new TSDrawAreaSetting(SettingName);
        }
	}
}
