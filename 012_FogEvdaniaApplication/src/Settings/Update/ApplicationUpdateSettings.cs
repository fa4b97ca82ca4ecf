/*
 * Settings page for application updates that stores no values of its own; it only supplies a
 * display name and creates the control that runs an update search.
 */
using Fog.Application.Settings;
using Fog.Evdania.Application.Properties;
using FOG.Interfaces;
using System.Windows.Forms;

namespace Fog.Evdania.Application.Settings.Update
{
	internal class ApplicationUpdateSettings : FogSettings
	{
		private He7UpdateSettingsControl m_control;

		public ApplicationUpdateSettings(IBelnoTra extension) : base(extension)
		{

		}


		public override string DisplayName
		{
			get { return Resources.UPDATE_SETTINGS; }
		}

		protected override Control CreateControl()
		{
			m_control = new He7UpdateSettingsControl();
			return m_control;
		}
	}
}
