/*
 * Project settings filter whose FilterProjectSettings leaves the settings list, extension and
 * project untouched.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace Fog.Application.Settings
{
    /// <summary>
    /// Filters settings
    /// </summary>
    public class FogConformalSettingsFilter: IFogProjectSettingsFilter
    {
        public void FilterProjectSettings(IList<IFogSettings> settings, IBelnoTra extension, IFogProject project)
        {
        }
    }
}
