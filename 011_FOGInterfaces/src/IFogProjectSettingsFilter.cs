/*
 * Filters a list of settings given the extension object and the project.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogProjectSettingsFilter
    {
        void FilterProjectSettings(IList<IFogSettings> settings, IBelnoTra extenstion, IFogProject project);
    }
}
