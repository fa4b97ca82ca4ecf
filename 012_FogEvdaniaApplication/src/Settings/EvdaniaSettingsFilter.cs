/*
 * Adds the update settings page to a project's settings, nested inside the first project-scoped
 * container when one exists and otherwise appended at the top level of the list.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace Fog.Evdania.Application.Settings
{
	internal class EvdaniaSettingsFilter : IFogProjectSettingsFilter
	{
		public void FilterProjectSettings(IList<IFogSettings> settings, IBelnoTra extension, IFogProject project)
		{
			IFogSettingsContainer projectSettingsContainer = settings
				.OfType<IFogSettingsContainer>()
				.FirstOrDefault(setting => setting.Scope == SettingsScope.Project);
			if (projectSettingsContainer != null)
			{
				projectSettingsContainer.AddSubsettingsIntoContainer(new Update.ApplicationUpdateSettings(extension));
			}
			else
			{
				settings.Add(new Update.ApplicationUpdateSettings(extension));
			}
		}
	}
}
